/*
 * Turns a lock status enum into its text code. Empty gives an empty string, as does an undefined
 * value.
 */
using System;

namespace PMSLinkLibrary.GarlaVelFieldTypes
{
  public class LockStatus 
  {
    public struct Code
    {
      public const string Lock = "Lock";
      public const string UnLock = "Unlock";
      public const string Empty = "";

    }
    public enum enCode
    {
      Lock,
      UnLock,
      Empty
    }
    /// <summary>
    /// A value outside enCode, such as (enCode)5, prints a message and returns "", the same text as
    /// Empty.
    /// </summary>
    public static string ConvertEnumToString(enCode enLockStatus)
    {
      string result = string.Empty;

      switch (enLockStatus)
      {
        case enCode.Lock:
          result = Code.Lock;
          break;
        case enCode.UnLock:
          result = Code.UnLock;
          break;
        case enCode.Empty:
          result = Code.Empty;
          break;
        default:
          Console.WriteLine("LockStatus code not found");
          break;
      }
      return result;
    }
  }
}
