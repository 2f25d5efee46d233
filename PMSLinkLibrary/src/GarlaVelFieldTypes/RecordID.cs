/*
 * Maps the keyword naming a GarlaVel record to enCode and back, and extracts that keyword from the
 * front of a raw message. Unknown keywords become UnDefined, and unknown enum values become an
 * empty string.
 */
using System;

namespace PMSLinkLibrary.GarlaVelFieldTypes
{
  public class RecordID
  {
    public struct Code
    {
      public const string CheckIn = "CHECKIN";
      public const string CheckOut = "CHECKOUT";
      public const string Lock = "LOCK";
      public const string UnLock = "UNLOCK";
      public const string RoomEquip = "ROOMEQUIP";
      public const string GuestChange = "GUESTCHANGE";
      public const string Wakeup_Set = "SETWAKEUP";
      public const string Wakeup_Del = "DELWAKEUP";
      public const string RoomStatus = "ROOMSTATUS";
      public const string Wakeup_Res = "WAKEUPRES";
      public const string RoomInfo = "ROOMINFO";
      public const string CallRecord = "CALLRECORD";
      public const string Ok = "OK";
      public const string Error = "ERR";

    }
    /// <summary>
    /// UnDefined comes first, so default(enCode) and any unmatched keyword share the same value.
    /// Code.CallRecord has no member here, so "CALLRECORD" converts to UnDefined.
    /// </summary>
    public enum enCode
    {
      UnDefined,
      CheckIn,
      CheckOut,
      Lock,
      UnLock,
      RoomEquip,
      GuestChange,
      SetWakeup,
      DelWakeup,
      RoomStatus,
      WakeupRes,
      RoomInfo,
      Ok,
      Error
    }
    /// <summary>
    /// Exact, case-sensitive match with no message on failure. "checkin" or null returns UnDefined.
    /// </summary>
    public static enCode ConvertCodeToEnum(string code)
    {
      enCode result = enCode.UnDefined;

      switch (code)
      {
        case Code.CheckIn:
          result = enCode.CheckIn;
          break;
        case Code.CheckOut:
          result = enCode.CheckOut;
          break;
        case Code.Lock:
          result = enCode.Lock;
          break;
        case Code.UnLock:
          result = enCode.UnLock;
          break;
        case Code.RoomEquip:
          result = enCode.RoomEquip;
          break;
        case Code.GuestChange:
          result = enCode.GuestChange;
          break;
        case Code.Wakeup_Set:
          result = enCode.SetWakeup;
          break;
        case Code.Wakeup_Del:
          result = enCode.DelWakeup;
          break;
        case Code.RoomStatus:
          result = enCode.RoomStatus;
          break;
        case Code.Wakeup_Res:
          result = enCode.WakeupRes;
          break;
        case Code.RoomInfo:
          result = enCode.RoomInfo;
          break;
        case Code.Ok:
          result = enCode.Ok;
          break;
        case Code.Error:
          result = enCode.Error;
          break;
      }
      return result;
    }

    /// <summary>
    /// UnDefined has no case and returns "", so converting back and forth loses nothing only for
    /// the thirteen defined keywords.
    /// </summary>
    public static string ConvertEnumToCode(enCode encode)
    {
      string result = string.Empty;

      switch (encode)
      {
        case enCode.CheckIn:
          result = Code.CheckIn;
          break;
        case enCode.CheckOut:
          result = Code.CheckOut;
          break;
        case enCode.Lock:
          result = Code.Lock;
          break;
        case enCode.UnLock:
          result = Code.UnLock;
          break;
        case enCode.RoomEquip:
          result = Code.RoomEquip;
          break;
        case enCode.GuestChange:
          result = Code.GuestChange;
          break;
        case enCode.SetWakeup:
          result = Code.Wakeup_Set;
          break;
        case enCode.DelWakeup:
          result = Code.Wakeup_Del;
          break;
        case enCode.RoomStatus:
          result = Code.RoomStatus;
          break;
        case enCode.WakeupRes:
          result = Code.Wakeup_Res;
          break;
        case enCode.RoomInfo:
          result = Code.RoomInfo;
          break;
        case enCode.Ok:
          result = Code.Ok;
          break;
        case enCode.Error:
          result = Code.Error;
          break;
      }
      return result;
    }

    /// <summary>
    /// Takes the text before the first separator as the keyword. index &gt; 0 requires a non-empty
    /// keyword, so a separator at position 0, or no separator at all, sends the whole text to the
    /// else branch. There, TrimEnd strips any trailing run of either end byte, in any order, before
    /// the lookup.
    /// </summary>
    public static enCode ConvertStringToEnum(string Text)
    {
      enCode result = enCode.UnDefined;

      int index = Text.IndexOf(GarlaVelStringFormat.Separator.StringSeparator);
      if (index > 0)
      {
        string code = Text.Substring(0, index);
        result = ConvertCodeToEnum(code);
      }
      else
      {
        Text = Text.TrimEnd((char)GarlaVelStringFormat.ControlBytes.CharEnd1, (char)GarlaVelStringFormat.ControlBytes.CharEnd2);
        result = ConvertCodeToEnum(Text);
      }
      return result;
    }

  }
}
