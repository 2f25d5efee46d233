/*
 * Converts between framed text messages and typed message objects, in both directions. On input,
 * bytes are decoded as ASCII and the STX/ETX framing is dropped. The text is then split on '|'
 * into fields, and the first character of the first field picks a family helper. That helper picks
 * the concrete class from the full two-letter record ID and reports its enFidelioClassTypes value.
 * On output, an object is matched first by the name of the class it is nested in and then by its
 * own type name, serialised with ToFidelioString and re-framed. SplitStrings cuts a buffer holding
 * several framed messages into single messages before they are parsed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PMSLinkLibrary.FidelioFieldTypes;

namespace PMSLinkLibrary
{
  public class FidelioStringFormat
  {
    #region Dichiarazioni
    /// <summary>
    /// Frame delimiters, kept as ints and compared directly against chars and bytes. A framed
    /// message starts with Begin and ends with End.
    /// </summary>
    public class FidelioControlBytes
    {
      public static int Begin = 02;
      public static int End = 03;
    }

    /// <summary>
    /// Separator character codes; of these, only StringSeparator is used in this file.
    /// </summary>
    public class FidelioSeparator
    {
      public static int StringSeparator = 124;    // "|"
      public static int TimeoutValues = 59;       // ";"
      public static int RoomPaymentmethods = 44;  // ","
    }
    #endregion

    #region Conversione
    /// <summary>
    /// Instance method only because ByteToString is an instance method. It returns false whenever
    /// no object could be built, including after a decoding error, since the empty string it then
    /// gets fails parsing.
    /// </summary>
    public bool ByteToObject(byte[] byteArray, ref object obj)
    {
      string sFormatted = ByteToString(byteArray);

      return StringToObject(sFormatted, ref obj);
    }

    /// <summary>
    /// Convenience overload for callers that need the object but not its enFidelioClassTypes value.
    /// </summary>
    public static bool StringToObject(string sFormatted, ref Object obj)
    {
      enFidelioClassTypes objType = enFidelioClassTypes.UnDefined;
      return StringToObject(sFormatted, ref obj, ref objType);
    }

    /// <summary>
    /// Splits on End bytes once the text starts with Begin. Example: "\x02A\x03\x02B\x03" yields
    /// "\x02A\x03" and "\x02B\x03", and iStart ends equal to iEnd, so nothing more is added. A
    /// trailing partial frame such as "\x02C" is returned as a last element without its End. Text
    /// not starting with Begin comes back whole as one element. Empty or null input throws on the
    /// first index, which is caught, so an empty list is returned.
    /// </summary>
    public static List<string> SplitStrings(string sFormatted)
    {
      List<string> ret = new List<string>();
      try
      {
        int iStart = 0;
        int iEnd = sFormatted.Length;
        if (FidelioControlBytes.Begin == sFormatted[iStart])
        {
          iEnd = 1;
          while (iEnd < sFormatted.Length)
          {
            if (sFormatted[iEnd] == FidelioControlBytes.End)
            {
              // aggiungo stringa
              ret.Add(sFormatted.Substring(iStart, iEnd + 1 - iStart));
              iStart = iEnd + 1;
            }
            iEnd++;
          }
        }
        if (iStart != iEnd)
        {
          ret.Add(sFormatted.Substring(iStart, iEnd - iStart));
        }
      }
      catch (Exception)
      {
      }
      return ret;
    }

    /// <summary>
    /// Returns true only when a non-null object was built. Any exception, for example one thrown
    /// from a message constructor, is swallowed and yields false. An empty string throws inside
    /// RemoveControlBytes before objType is reset, so objType then keeps the caller's value.
    /// </summary>
    public static bool StringToObject(string sFormatted, ref Object obj, ref enFidelioClassTypes objType)
    {
      try
      {
        // Framing must go before the split; otherwise the STX would be the first character of the
        // record ID and no family case would match.
        RemoveControlBytes(ref sFormatted);

        // inizializzo a empty/null
        objType = enFidelioClassTypes.UnDefined;
        obj = null;
        if (string.IsNullOrEmpty(sFormatted))
          return false;

        // Empty entries are dropped, so "LS||X|" gives ["LS","X"] and field positions do not count
        // empty fields.
        string[] ArrayRecords = sFormatted.Split(new char[] { (char)FidelioSeparator.StringSeparator }, StringSplitOptions.RemoveEmptyEntries);
        if (ArrayRecords.Length == 0)
          return false;
        // Only the first character chooses the family here; the helper then matches the whole
        // first field, so an unknown second letter still ends in null.
        char RecordID = ArrayRecords[0].ToCharArray()[0];

        switch (RecordID)
        {
          case 'L':
            obj = FormatLink(ArrayRecords, ref objType);
            break;
          case 'D':
            obj = FormatDatabase(ArrayRecords, ref objType);
            break;
          case 'N':
            obj = FormatNightAudit(ArrayRecords, ref objType);
            break;
          case 'G':
            obj = FormatGuest(ArrayRecords, ref objType);
            break;
          case 'R':
            obj = FormatRoomData(ArrayRecords, ref objType);
            break;
          case 'W':
            obj = FormatWakeup(ArrayRecords, ref objType);
            break;
          case 'P':
            obj = FormatPointofSale(ArrayRecords, ref objType);
            break;

          default:
            obj = null;
            break;
        }

      }
      catch
      {
        obj = null;
      }

      return obj != null;
    }

    /// <summary>
    /// Each family helper resets objType, builds the class for a known record ID, and for any other
    /// ID prints a message and returns null with UnDefined.
    /// </summary>
    private static object FormatPointofSale(string[] lstRecords, ref enFidelioClassTypes objType)
    {
      object obj = null;
      objType = enFidelioClassTypes.UnDefined;

      switch (lstRecords[0])
      {
        case "PS":
          obj = new FidelioClass.PointofSale.PostingSimple(lstRecords);
          objType = enFidelioClassTypes.PointofSaleSimple;
          break;
        case "PA":
          obj = new FidelioClass.PointofSale.PostingAnswer(lstRecords);
          objType = enFidelioClassTypes.PointofSaleAnswer;
          break;
        default:
          Console.WriteLine("FormatPointofSale RecodrId non Riconosciuto");
          break;
      }
      return obj;
    }

    private static object FormatWakeup(string[] lstRecords, ref enFidelioClassTypes objType)
    {
      object obj = null;
      objType = enFidelioClassTypes.UnDefined;

      switch (lstRecords[0])
      {
        case "WR":
          obj = new FidelioClass.Wakeup.Request(lstRecords);
          objType = enFidelioClassTypes.WakeupRequest;
          break;
        case "WA":
          obj = new FidelioClass.Wakeup.Answer(lstRecords);
          objType = enFidelioClassTypes.WakeupAnswer;
          break;
        case "WC":
          obj = new FidelioClass.Wakeup.Clear(lstRecords);
          objType = enFidelioClassTypes.WakeupClear;
          break;
        default:
          Console.WriteLine("FormatWakeup RecodrId non Riconosciuto");
          break;
      }
      return obj;
    }

    private static object FormatRoomData(string[] lstRecords, ref enFidelioClassTypes objType)
    {
      object obj = null;
      objType = enFidelioClassTypes.UnDefined;

      switch (lstRecords[0])
      {
        case "RE":
          obj = new FidelioClass.RoomData.EquipmentStatus(lstRecords);
          objType = enFidelioClassTypes.RoomEquipmentStatus;
          break;
        default:
          Console.WriteLine("FormatRoomData RecodrId non Riconosciuto");
          break;
      }
      return obj;
    }

    private static object FormatGuest(string[] lstRecords, ref enFidelioClassTypes objType)
    {
      object obj = null;
      objType = enFidelioClassTypes.UnDefined;

      switch (lstRecords[0])
      {
        case "GI":
          obj = new FidelioClass.Guest.CheckIn(lstRecords);
          objType = enFidelioClassTypes.GuestCheckin;
          break;
        case "GO":
          obj = new FidelioClass.Guest.CheckOut(lstRecords);
          objType = enFidelioClassTypes.GuestCheckOut;
          break;
        case "GC":
          obj = FormatGuestDataChange(lstRecords, ref objType);
          break;
        default:
          Console.WriteLine("FormatNightAudit RecodrId non Riconosciuto");
          break;
      }
      return obj;
    }

    /// <summary>
    /// Scans every field after the record ID. If any field's name, as parsed by
    /// Common.GetFieldData, is "RO", the message becomes a room change; otherwise it becomes a name
    /// change. So "GC" with an "RO" field anywhere is a room change.
    /// </summary>
    private static object FormatGuestDataChange(string[] lstRecords, ref enFidelioClassTypes objType)
    {
      string FieldName;
      string FieldData;
      bool bRoomModFlag = false;
      object obj = null;
      objType = enFidelioClassTypes.UnDefined;

      for (int i = 1; i < lstRecords.Length; i++)
      {
        FidelioClass.Common.GetFieldData(lstRecords[i], out FieldName, out FieldData);

        if (FieldName == "RO")
        {
          bRoomModFlag = true;
        }
      }
      if (bRoomModFlag)
      {
        obj = new FidelioClass.Guest.DataChange_RoomChange(lstRecords);
        objType = enFidelioClassTypes.GuestDataChangeRoom;
      }
      else
      {
        obj = new FidelioClass.Guest.DataChange_NameChange(lstRecords);
        objType = enFidelioClassTypes.GuestDataChangeName;
      }
      return obj;
    }

    private static object FormatNightAudit(string[] lstRecords, ref enFidelioClassTypes objType)
    {
      object obj = null;
      objType = enFidelioClassTypes.UnDefined;

      switch (lstRecords[0])
      {
        case "NS":
          obj = new FidelioClass.NightAudit.Start(lstRecords);
          objType = enFidelioClassTypes.NightAuditStart;
          break;
        case "NE":
          obj = new FidelioClass.NightAudit.End(lstRecords);
          objType = enFidelioClassTypes.NightAuditEnd;
          break;
        default:
          Console.WriteLine("FormatNightAudit RecodrId non Riconosciuto");
          break;
      }
      return obj;
    }

    /// <summary>
    /// Every ID builds a DatabaseResync.Start, so only objType tells the three apart. objType is
    /// not reset here; StringToObject has already set it to UnDefined.
    /// </summary>
    private static object FormatDatabase(string[] lstRecords, ref enFidelioClassTypes objType)
    {
      object obj = null;
      switch (lstRecords[0])
      {
        case "DR":
          obj = new FidelioClass.DatabaseResync.Start(lstRecords);
          objType = enFidelioClassTypes.DatabaseRequestResync;
          break;
        case "DS":
          obj = new FidelioClass.DatabaseResync.Start(lstRecords);
          objType = enFidelioClassTypes.DatabaseStart;
          break;
        case "DE":
          obj = new FidelioClass.DatabaseResync.Start(lstRecords);
          objType = enFidelioClassTypes.DatabaseEnd;
          break;
        default:
          Console.WriteLine("FormatDatabase RecodrId non Riconosciuto");
          break;
      }
      return obj;
    }

    private static object FormatLink(string[] lstRecords, ref enFidelioClassTypes objType)
    {
      object obj = null;
      objType = enFidelioClassTypes.UnDefined;
      switch (lstRecords[0])
      {
        case "LS":
          obj = new FidelioClass.Link.Start(lstRecords);
          objType = enFidelioClassTypes.LinkStart;
          break;
        case "LE":
          obj = new FidelioClass.Link.End(lstRecords);
          objType = enFidelioClassTypes.LinkEnd;
          break;
        case "LA":
          obj = new FidelioClass.Link.Alive(lstRecords);
          objType = enFidelioClassTypes.LinkAlive;
          break;
        case "LC":
          obj = new FidelioClass.Link.Configuration(lstRecords);
          objType = enFidelioClassTypes.LinkConfiguration;
          break;
        case "LD":
          obj = new FidelioClass.Link.Description(lstRecords);
          objType = enFidelioClassTypes.LinkDescription;
          break;
        case "LR":
          obj = new FidelioClass.Link.Record(lstRecords);
          objType = enFidelioClassTypes.LinkRecord;
          break;
        default:
          Console.WriteLine("FormatLink RecodrId Non Riconosciuto");
          break;
      }
      return obj;
    }

    /// <summary>
    /// Strips only when both ends are framed. TrimStart and TrimEnd remove every repeated
    /// delimiter, not just one. It reads index 0, so an empty string throws. The return value is
    /// ignored by StringToObject.
    /// </summary>
    private static bool RemoveControlBytes(ref string sFidelioString)
    {
      if ((sFidelioString[0] == FidelioControlBytes.Begin)
        && (sFidelioString[sFidelioString.Length - 1] == FidelioControlBytes.End))
      {
        sFidelioString = sFidelioString.TrimStart((char)FidelioControlBytes.Begin);
        sFidelioString = sFidelioString.TrimEnd((char)FidelioControlBytes.End);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Adds each missing delimiter on its own, so "LA" becomes "\x02LA\x03" and "\x02LA" gets only
    /// the End. It indexes position 0, so callers must not pass an empty string; ObjectToString
    /// checks for this first.
    /// </summary>
    public static void AddControlBytes(ref string sFidelioString)
    {
      if ((sFidelioString[0] != FidelioControlBytes.Begin))
      {
        sFidelioString = (char)FidelioControlBytes.Begin + sFidelioString;
      }
      if ((sFidelioString[sFidelioString.Length - 1] != FidelioControlBytes.End))
      {
        sFidelioString = sFidelioString + (char)FidelioControlBytes.End;
      }
    }

    private string ByteToString(byte[] byteArray)
    {
      string stringarray = "";

      try
      {
        // A buffer framed by STX and ETX is taken without its framing bytes.
        if (byteArray[0] == FidelioControlBytes.Begin 
          && byteArray[byteArray.Length - 1] == FidelioControlBytes.End)
        {
          // The count is Length-2 to skip both delimiters; a buffer of just Begin and End decodes
          // to "". ASCII decoding turns bytes above 127 into '?'.
          stringarray = System.Text.Encoding.ASCII.GetString(byteArray, 1, byteArray.Length - 2);
        }
        else
        {
          stringarray = System.Text.Encoding.ASCII.GetString(byteArray, 0, byteArray.Length);
        }
      }
      catch (ArgumentNullException ex)
      {
        Console.WriteLine("ByteToString Errore 'Argument Null' Errore: " + ex.Message);
      }
      catch (ArgumentOutOfRangeException aEx)
      {
        Console.WriteLine("ByteToString Errore 'Argument Out Of Range' Errore: " + aEx.Message);
      }
      return stringarray;
    }

    /// <summary>
    /// ReflectedType of a nested message class is its containing class. For example,
    /// FidelioClass.Link.Start dispatches on "Link". Families with no case here, such as Guest or
    /// NightAudit, fall to default and return false.
    /// </summary>
    public static bool ObjectToString(Object obj, ref string sFidelioString)
    {
      sFidelioString = string.Empty;
      if (obj == null)
        return false;
      Type objType = obj.GetType();

      switch (objType.ReflectedType.Name)
      {
        case "Link":
          sFidelioString = LinkString(obj);
          break;
        case "Database":
          sFidelioString = DatabaseString(obj);
          break;
        case "PointofSale":
          sFidelioString = PointofSaleString(obj);
          break;
        case "Wakeup":
          sFidelioString = WakeupString(obj);
          break;
        case "RoomData":
          sFidelioString = RoomDataString(obj);
          break;

        default:
          Console.WriteLine("not found");
          break;

      }

      // An unsupported subtype leaves the string empty. Returning here also keeps AddControlBytes
      // from indexing an empty string.
      if (string.IsNullOrEmpty(sFidelioString))
        return false;

      AddControlBytes(ref sFidelioString);
      return true;
    }

    /// <summary>
    /// Each serialiser handles only the subtypes it lists and returns "" for the rest, which
    /// ObjectToString turns into false. For example, a Link.Configuration object is not serialised.
    /// </summary>
    private static string RoomDataString(object obj)
    {
      Type objType = obj.GetType();

      switch (objType.Name)
      {
        case "EquipmentStatus":
          return ((FidelioClass.RoomData.EquipmentStatus)obj).ToFidelioString();
      }
      return "";
    }

    private static string DatabaseString(object obj)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    private static string WakeupString(object obj)
    {
      Type objType = obj.GetType();

      switch (objType.Name)
      {
        case "Answer":
          return ((FidelioClass.Wakeup.Answer)obj).ToFidelioString();
      }
      return "";
    }

    private static string PointofSaleString(object obj)
    {
      Type objType = obj.GetType();

      switch (objType.Name)
      {
        case "PostingSimple":
          return ((FidelioClass.PointofSale.PostingSimple)obj).ToFidelioString();
      }
      return "";
    }

    private static string LinkString(object obj)
    {
      Type objType = obj.GetType();

      switch (objType.Name)
      {
        case "Start":
          return ((FidelioClass.Link.Start)obj).ToFidelioString();
        case "Alive":
          return ((FidelioClass.Link.Alive)obj).ToFidelioString();
        case "Description":
          return ((FidelioClass.Link.Description)obj).ToFidelioString();
        case "Record":
          return ((FidelioClass.Link.Record)obj).ToFidelioString();
        case "End":
          return ((FidelioClass.Link.End)obj).ToFidelioString();
      }
      return "";
    }
    #endregion
  }
}
