/*
 * Maps the "Yes"/"No"/empty text of a status field to enCode and back. Unrecognised values print a
 * console message and fall back to Empty or "".
 */
using System;

namespace PMSLinkLibrary.GarlaVelFieldTypes
{
  public class BooleanStatus
  {
    public struct Code
    {
      public const string Yes = "Yes";
      public const string No = "No";
      public const string Empty = "";
    }
    public enum enCode
    {
      Yes,
      No,
      Empty
    }
    public static string ConvertEnumToString(enCode enBooleanStatus)
    {
      string result = string.Empty;

      switch (enBooleanStatus)
      {
        case enCode.Yes:
          result = Code.Yes;
          break;
        case enCode.No:
          result = Code.No;
          break;
        case enCode.Empty:
          result = Code.Empty;
          break;
        default:
          Console.WriteLine("BooleanStatus code not found");
          break;
      }
      return result;
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so "yes" or null prints a message and returns Empty.
    /// Only "" maps to Empty silently.
    /// </summary>
    public static enCode ConvertStringToEnum(string BooleanStatus)
    {
      enCode result = enCode.Empty;

      switch (BooleanStatus)
      {
        case Code.Yes:
          result = enCode.Yes;
          break;
        case Code.No:
          result = enCode.No;
          break;
        case Code.Empty:
          result = enCode.Empty;
          break;
        default:
          Console.WriteLine("BooleanStatus code not found");
          break;
      }
      return result;
    }
  }
}
