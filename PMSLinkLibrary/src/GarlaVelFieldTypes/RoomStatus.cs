/*
 * Turns a room status enum into its "Dirty"/"Clean" text. Empty gives an empty string.
 */
using System;

namespace PMSLinkLibrary.GarlaVelFieldTypes
{
  public class RoomStatus
  {
    public struct Code
    {
      public const string Dirty = "Dirty";
      public const string Clean = "Clean";
      public const string Empty = "";

    }
    public enum enCode
    {
      Dirty,
      Clean,
      Empty
    }
    /// <summary>
    /// A value outside enCode prints a message and returns "", which cannot be told apart from
    /// Empty.
    /// </summary>
    public static string ConvertEnumToString(enCode enRoomStatus)
    {
      string result = string.Empty;

      switch (enRoomStatus)
      {
        case enCode.Dirty:
          result = Code.Dirty;
          break;
        case enCode.Clean:
          result = Code.Clean;
          break;
        case enCode.Empty:
          result = Code.Empty;
          break;
        default:
          Console.WriteLine("RoomStatus code not found");
          break;
      }
      return result;
    }
  }
}
