/*
 * Models two-letter records as objects and converts them to and from separator-delimited text.
 * Incoming records arrive as a string array already split on separators, with the record ID at
 * index 0. Parsing constructors walk that array and use Common.GetFieldData to split each entry
 * into a two-character field ID and its data, then build the matching Common field object.
 * Constructors chain: baseRecordID_DataTime takes DA and TI, intermediate bases such as baseGuest
 * or baseWakeup take their shared fields, and the concrete record loops again for its own IDs.
 * Outgoing text comes from ToFidelioString methods that append ID, text and separator, with empty
 * fields writing nothing; these methods are non-virtual and hidden by name, so the declared type
 * of the reference decides how much of a record is written.
 */
using PMSLinkLibrary;
using PMSLinkLibrary.FidelioFieldTypes;
using System;
using System.Collections.Generic;

namespace PMSLinkLibrary
{
  /// <summary>
  /// Nested types model each record kind. Each has a two-letter record ID, and most have a parsing
  /// constructor that takes the separator-split fields of a received record.
  /// </summary>
  public class FidelioClass
  {
    #region baseRecordID

    /// <summary>
    /// Root of every record. It holds only the record ID, which ToFidelioString writes first,
    /// followed by one separator.
    /// </summary>
    public class baseRecordID
    {
      /// <summary>
      /// Set once by the constructor and written first by ToFidelioString. Each concrete record
      /// passes its fixed two-letter ID, such as "LS" or "GI", up the constructor chain, so the ID
      /// never comes from the parsed array itself.
      /// </summary>
      internal string RecordID = "";

      public baseRecordID(string recordid)
      {
        RecordID = recordid;
      }

      /// <summary>
      /// Gives the record-ID prefix that derived records extend. Derived classes declare their own
      /// ToFidelioString with the same signature and call base.ToFidelioString() to get this part.
      /// </summary>
      internal string ToFidelioString()
      {
        // Every writer in this document builds the separator the same way, by casting
        // FidelioStringFormat.FidelioSeparator.StringSeparator to char, so all records and fields
        // share one separator character.
        string FieldSeparator = string.Format("{0}", (char)FidelioStringFormat.FidelioSeparator.StringSeparator);

        // The separator follows the ID even when nothing else is written. For example, a
        // Link.Start built with the parameterless constructor and no date or time assigned
        // produces the ID followed by one separator.
        return RecordID + FieldSeparator;

      }
    }
    #endregion

    #region baseRecordID_DataTime

    /// <summary>
    /// A record that carries the shared DA (date) and TI (time) fields alongside its ID.
    /// </summary>
    public class baseRecordID_DataTime : baseRecordID
    {
      /// <summary>
      /// Both start as empty objects whose Value is DateTime.MinValue, which the writer below reads
      /// as not set. Parsing replaces the whole object when DA or TI is present instead of
      /// assigning Value on the existing one.
      /// </summary>
      public Common.FidelioDate Date = new Common.FidelioDate();
      public Common.FidelioTime Time = new Common.FidelioTime();

      /// <summary>
      /// Used when building a record to send. Date and Time keep their empty defaults until the
      /// caller assigns Value on them.
      /// </summary>
      public baseRecordID_DataTime(string RecordID)
        : base(RecordID)
      {
      }

      /// <summary>
      /// lstFields[0] is the record ID itself, so parsing starts at index 1. Only DA and TI are
      /// read here; every other ID is skipped silently, so derived constructors can loop over the
      /// same array for their own fields.
      /// </summary>
      public baseRecordID_DataTime(string[] lstFields, string RecordID)
        : base(RecordID)
      {
        // Each entry must have at least two characters, because GetFieldData throws on shorter or
        // empty input, so a single short entry anywhere in the array stops construction of the
        // whole record, including any derived part.
        for (int iField = 1; iField < lstFields.Length; iField++)
        {
          Common.GetFieldData(lstFields[iField], out string FieldID, out string FieldData);

          switch (FieldID)
          {
            // If DA appears more than once, each occurrence replaces the previous object, so the
            // last one in the array wins. The same holds for TI and for the per-ID switches in
            // derived records.
            case "DA":
              Date = new Common.FidelioDate(FieldData);
              break;
            case "TI":
              Time = new Common.FidelioTime(FieldData);
              break;
          }
        }
      }

      /// <summary>
      /// Same name and signature as the base method, and neither is virtual, so the method that
      /// runs is chosen by the declared type of the reference, not by the runtime type of the
      /// object.
      /// </summary>
      internal string ToFidelioString()
      {
        string FieldSeparator = string.Format("{0}", (char)FidelioStringFormat.FidelioSeparator.StringSeparator);

        // The base returns the ID plus one separator, and each field writer adds its own trailing
        // separator, so the result always ends in a separator. For example, a date of 15 March
        // 2024 and a time of 14:30:05 give "LS", "DA240315" and "TI143005", each followed by the
        // separator.
        string stringResult = base.ToFidelioString();

        // A field left at its default DateTime.MinValue is treated as not set and is left out of
        // the output. So a record built with the parameterless constructor carries no DA or TI
        // unless Value is assigned.
        if (Date.Value != DateTime.MinValue) { stringResult += Date.ToFidelioString(); }
        if (Time.Value != DateTime.MinValue) { stringResult += Time.ToFidelioString(); }
        return stringResult;
      }
    }
    #endregion

    #region Common

    /// <summary>
    /// Holds the splitter GetFieldData and the nested field types. Each field type pairs a
    /// two-letter FieldID and a length limit with a typed Value and its wire Text, and most offer a
    /// parameterless constructor for building output and a string constructor for parsing input.
    /// </summary>
    public class Common
    {
      /// <summary>
      /// Splits one raw field into a two-character ID and the rest as data. For example "RN101"
      /// gives "RN" and "101", and a bare "SF" gives "SF" with empty data. Any input under two
      /// characters throws, so callers do not need to check the return value, which is always true.
      /// </summary>
      public static bool GetFieldData(string Field, out string FieldID, out string FieldData)
      {
        // FieldData has to start empty because the Substring below runs only when there is data; a
        // two-character field such as "SF" therefore returns with empty data rather than
        // unassigned.
        FieldID = string.Empty;
        FieldData = string.Empty;

        // A null Field is not caught by this comparison; it is false, and the Length read below
        // then throws NullReferenceException.
        if (Field == string.Empty)
        {
          throw new Exception("GetFieldData Field Empty");
        }
        if (Field.Length < 2)
        {
          throw new Exception("GetFieldData Length Error ");
        }
        // The ID is simply the first two characters, with no lookup or validation, so an unknown
        // ID such as "ZZ" is returned as it is and left to the caller's switch to accept or
        // ignore.
        FieldID = Field.Substring(0, 2);
        if (Field.Length > 2)
        {
          FieldData = Field.Substring(2);
        }
        return true;
      }

      #region baseFidelio

      /// <summary>
      /// Base for fixed-ID fields. Text is the wire form of the value, and MaxLenText is the
      /// maximum length, where a value of zero or less means no limit.
      /// </summary>
      public class baseFidelio
      {
        /// <summary>
        /// Null until set. The getter maps both null and empty to string.Empty, so ToFidelioString
        /// and derived classes never see a null Text.
        /// </summary>
        private string text = null;
        internal string Text
        {
          get
          {
            if (!string.IsNullOrEmpty(text))
            {
              return text;
            }
            return string.Empty;
          }
          set
          {
            text = value;
          }
        }
        /// <summary>
        /// Starts at -1, meaning no limit, and is overwritten by both constructors. Derived Value
        /// setters such as baseFidelioInt's also use it as the padding width, so it is both a limit
        /// and a format width.
        /// </summary>
        internal int MaxLenText = -1;
        internal string FieldID = "";
        /// <summary>
        /// Leaves Text empty, so a field built this way writes nothing until a derived Value setter
        /// assigns Text.
        /// </summary>
        public baseFidelio(int ValueLen, string sFieldID)
        {
          MaxLenText = ValueLen;
          FieldID = sFieldID;
        }

        /// <summary>
        /// The length is checked only here, against the incoming wire text. Values assigned later
        /// through derived Value setters are not checked again.
        /// </summary>
        public baseFidelio(string Value, int ValueLen, string sFieldID)
        {
          // For example, RoomNumber has limit 8, so "123456789" throws here, while a limit of -1
          // skips the check entirely. When the limit is positive, a null Value throws from the
          // Length read instead of reaching Text.
          if (ValueLen > 0 && Value.Length > ValueLen)
          {
            throw new Exception(sFieldID + " Length Error ");
          }
          // Text takes the raw wire data unchanged. Derived constructors then parse Value from the
          // same string; most leave Text as received, and only those that go through a Value
          // setter, such as FidelioDate and PostingType, rebuild it.
          Text = Value;
          MaxLenText = ValueLen;
          FieldID = sFieldID;
        }

        /// <summary>
        /// An empty Text writes nothing, not even the field ID. This is how unset optional fields
        /// drop out of a record.
        /// </summary>
        internal string ToFidelioString()
        {
          string FieldSeparator = string.Format("{0}", (char)FidelioStringFormat.FidelioSeparator.StringSeparator);
          if (!string.IsNullOrEmpty(Text))
          {
            // For example, FieldID "RN" with Text "101" writes "RN101" followed by the separator,
            // with no padding or escaping of the text.
            return FieldID + Text + FieldSeparator;
          }
          return string.Empty;
        }
      }
      #endregion

      #region baseFidelioLimited

      /// <summary>
      /// Same shape as baseFidelio, except that the Text setter keeps only the rightmost MaxLenText
      /// characters instead of rejecting longer input.
      /// </summary>
      public class baseFidelioLimited
      {
        private string text = null;
        internal string Text
        {
          get
          {
            if (!string.IsNullOrEmpty(text))
            {
              return text;
            }
            return string.Empty;
          }
          set
          {
            // The limit is read when Text is assigned. In the constructor, Text is set before
            // MaxLenText, so MaxLenText is still -1 at that point and no trimming happens there;
            // the length check above covers that case. For example, with MaxLenText 4, assigning
            // "12345" keeps "2345".
            text = (MaxLenText > 0 && value.Length > MaxLenText)
              ? value.Substring(value.Length - MaxLenText, MaxLenText)
              : value;
          }
        }
        internal int MaxLenText = -1;
        internal string FieldID = "";
        public baseFidelioLimited(int ValueLen, string sFieldID)
        {
          MaxLenText = ValueLen;
          FieldID = sFieldID;
        }

        /// <summary>
        /// The length check here runs before Text is assigned, so the trimming setter never sees
        /// over-long wire data: parsed data longer than the limit throws, and only values assigned
        /// later are trimmed.
        /// </summary>
        public baseFidelioLimited(string Value, int ValueLen, string sFieldID)
        {
          if (ValueLen > 0 && Value.Length > ValueLen)
          {
            throw new Exception(sFieldID + " Length Error ");
          }
          Text = Value;
          MaxLenText = ValueLen;
          FieldID = sFieldID;
        }

        internal string ToFidelioString()
        {
          string FieldSeparator = string.Format("{0}", (char)FidelioStringFormat.FidelioSeparator.StringSeparator);
          if (!string.IsNullOrEmpty(Text))
          {
            return FieldID + Text + FieldSeparator;
          }
          return string.Empty;
        }
      }
      #endregion

      #region baseFidelioString

      /// <summary>
      /// A free-text field. Value and Text always hold the same string.
      /// </summary>
      public class baseFidelioString : baseFidelio
      {
        /// <summary>
        /// Kept alongside the base Text. The parameterless constructor leaves both empty, and the
        /// setter below keeps them equal.
        /// </summary>
        private string _Value = string.Empty;
        public string Value
        {
          get
          {
            if (!string.IsNullOrEmpty(_Value))
            {
              return _Value;
            }
            return string.Empty;
          }
          set
          {
            _Value = value;
            Text = value;
          }
        }

        public baseFidelioString(int ValueLen, string sFieldID)
          : base(ValueLen, sFieldID)
        {
        }

        public baseFidelioString(string Data, int ValueLen, string sFieldID)
          : base(Data, ValueLen, sFieldID)
        {
          // Data has already passed the base length check and been stored as Text, and it is
          // stored here too, so Value and Text match right after parsing.
          _Value = Data;
        }
      }
      #endregion

      #region baseFidelioInt

      /// <summary>
      /// A numeric field written zero-padded to MaxLenText digits. For example, with length 10, the
      /// value 42 is written as "0000000042".
      /// </summary>
      public class baseFidelioInt : baseFidelio
      {
        private long _Value = 0;

        public long Value
        {
          get { return _Value; }
          set
          {
            _Value = value;

            // A value with more digits than MaxLenText is written in full, because "D" only pads
            // and never cuts.
            string sFormat = string.Format("D{0}", MaxLenText);
            // A negative value keeps its minus sign in front of the padding, so -42 with width 10
            // gives "-0000000042", which is eleven characters.
            Text = value.ToString(sFormat);
          }
        }
        public baseFidelioInt(int ValueLen, string sFieldID)
          : base(ValueLen, sFieldID)
        {
        }

        /// <summary>
        /// Text keeps the wire data exactly as received, leading zeros included, and only Value
        /// holds the parsed number. So "0000000042" parses to 42 and is written back as
        /// "0000000042" without going through the setter.
        /// </summary>
        public baseFidelioInt(string Data, int ValueLen, string sFieldID)
          : base(Data, ValueLen, sFieldID)
        {
          // Parsing throws on data that is not an integer.
          _Value = Convert.ToInt64(Data);
        }
      }
      #endregion

      #region baseFidelioLimitedInt

      /// <summary>
      /// A numeric field that wraps at its width. The number is padded, then the rightmost digits
      /// are kept, and Value is read back from that trimmed text so the two stay equal. For
      /// example, width 4 and 12345 gives "2345" and Value 2345.
      /// </summary>
      public class baseFidelioLimitedInt : baseFidelioLimited
      {
        private long _Value = 0;

        public long Value
        {
          get { return _Value; }
          set
          {
            // Both constructors assign MaxLenText before any caller can reach this setter, so the
            // padding width here is the field width and the Text setter then trims to that same
            // width.
            string sFormat = string.Format("D{0}", MaxLenText);
            Text = value.ToString(sFormat);

            _Value = Convert.ToInt64(Text);
          }
        }
        public baseFidelioLimitedInt(int ValueLen, string sFieldID)
          : base(ValueLen, sFieldID)
        {
        }

        public baseFidelioLimitedInt(string Data, int ValueLen, string sFieldID)
          : base(Data, ValueLen, sFieldID)
        {
          // This path does not trim: the base constructor already throws on wire data longer than
          // the width, so Data fits and Value is parsed straight from it, with Text kept as
          // received.
          _Value = Convert.ToInt64(Data);
        }
      }
      #endregion

      #region baseFidelioBool

      /// <summary>
      /// A Y/N flag of one character.
      /// </summary>
      public class baseFidelioBool : baseFidelio
      {
        private bool _Value = false;

        public bool Value
        {
          get { return _Value; }
          set
          {
            _Value = value;
            if (value == true)
            {
              Text = "Y";
            }
            else
            {
              Text = "N";
            }
          }
        }
        /// <summary>
        /// Width 1 matches the single Y or N character that the Value setter writes.
        /// </summary>
        public baseFidelioBool(string sFieldID)
          : base(1, sFieldID)
        {
        }

        /// <summary>
        /// The base constructor rejects data longer than one character before this runs, so "YES"
        /// throws rather than reading as true. Text keeps the wire character as received, so a
        /// lowercase "y" is written back as "y".
        /// </summary>
        public baseFidelioBool(string Data, string sFieldID)
          : base(Data, 1, sFieldID)
        {
          // The comparison ignores case. Any value other than "Y", including an empty string,
          // reads as false.
          if (Data.ToUpper() == "Y")
          {
            _Value = true;
          }
          else
          {
            _Value = false;
          }
        }
      }
      #endregion

      #region FidelioDate

      /// <summary>
      /// A date on the wire is YYMMDD, counted from the year 2000. "240315" reads as 15 March 2024,
      /// so only the years 2000 to 2099 survive a round trip.
      /// </summary>
      public class FidelioDate : baseFidelio
      {
        /// <summary>
        /// Defaults to DateTime.MinValue, which baseRecordID_DataTime reads as not set when
        /// deciding whether to write DA.
        /// </summary>
        private DateTime _Value = new DateTime();

        public DateTime Value
        {
          get { return _Value; }
          set
          {
            _Value = value;
            // A year before 2000 gives a negative two-digit part here.
            int iYear = _Value.Year - 2000;
            // For 15 March 2024, iYear is 24, giving "24", "03" and "15", so Text becomes
            // "240315". The date part of a DateTime with a time of day is written the same way,
            // and the time is dropped.
            Text = iYear.ToString("D2") +
              _Value.Month.ToString("D2") +
              _Value.Day.ToString("D2");
          }
        }
        public FidelioDate()
          : base(6, "DA")
        {
        }
        public FidelioDate(string Date)
          : base(Date, 6, "DA")
        {
          // Each two-digit part is parsed on its own with Convert.ToInt16. The base has already
          // limited Data to six characters, but shorter data makes Substring throw, and an
          // impossible date such as "240231" makes the DateTime constructor below throw.
          int iYear = Convert.ToInt16(Date.Substring(0, 2));
          int iMonth = Convert.ToInt16(Date.Substring(2, 2));
          int iDay = Convert.ToInt16(Date.Substring(4, 2));
          // Every year lands in 2000 to 2099, so "991231" reads as 31 December 2099, not 1999.
          iYear += 2000;

          // The value goes through the setter so that Text is rebuilt in the normalised YYMMDD
          // form.
          Value = new DateTime(iYear, iMonth, iDay);
        }

        public FidelioDate(DateTime Data)
          : base(6, "DA")
        {
          // This assigns the field directly, so Text stays empty and the date is not written until
          // Value is set.
          _Value = Data;
        }
      }
      #endregion

      #region baseFidelioTime

      /// <summary>
      /// A time of day on the wire is HHMMSS. It is shared by TI and the DU duration field.
      /// </summary>
      public class baseFidelioTime : baseFidelio
      {
        /// <summary>
        /// Protected so that FidelioTime's DateTime constructor can assign it directly without the
        /// setter.
        /// </summary>
        protected DateTime _Value = new DateTime();

        public DateTime Value
        {
          get { return _Value; }
          set
          {
            _Value = value;
            // Only the time of day is written, so 2024-03-15 14:30:05 writes as "143005" and the
            // date part of Value is lost on output.
            Text = _Value.Hour.ToString("D2") +
              _Value.Minute.ToString("D2") +
              _Value.Second.ToString("D2");
          }
        }
        public baseFidelioTime(string sFieldID)
          : base(6, sFieldID)
        {
        }

        public baseFidelioTime(string Time, string sFieldID)
          : base(Time, 6, sFieldID)
        {
          // The parts are parsed like FidelioDate's. An hour of 24 or more, or minutes or seconds
          // of 60 or more, make the DateTime constructor below throw, and data shorter than six
          // characters makes Substring throw.
          int iHour = Convert.ToInt16(Time.Substring(0, 2));
          int iMin = Convert.ToInt16(Time.Substring(2, 2));
          int iSec = Convert.ToInt16(Time.Substring(4, 2));

          // The parsed time is placed on the date 0001-01-01. For example "143005" becomes
          // 14:30:05. Midnight "000000" is then equal to DateTime.MinValue, which
          // baseRecordID_DataTime treats as not set.
          _Value = new DateTime(1, 1, 1, iHour, iMin, iSec);
        }
        public baseFidelioTime(DateTime Time, string sFieldID)
          : base(6, sFieldID)
        {
          // This is a direct assignment, as in FidelioDate(DateTime), so Text stays empty until
          // Value is set.
          _Value = Time;
        }
      }
      #endregion

      #region FidelioTime

      /// <summary>
      /// The TI field. Its constructors mirror baseFidelioTime's with the ID fixed, and the
      /// DateTime form assigns _Value directly, so Text stays empty until Value is set.
      /// </summary>
      public class FidelioTime : baseFidelioTime
      {
        public FidelioTime()
          : base("TI")
        {
        }

        public FidelioTime(string Time)
          : base(Time, "TI")
        {
        }

        public FidelioTime(DateTime Time)
          : base("TI")
        {
          _Value = Time;
        }
      }
      #endregion

      #region Version

      /// <summary>
      /// Free text of at most ten characters under "V#". Parsed data longer than that throws, while
      /// a longer string assigned later through Value is written in full.
      /// </summary>
      public class Version : baseFidelioString
      {
        public Version()
          : base(10, "V#")
        {

        }

        public Version(string Data)
          : base(Data, 10, "V#")
        {

        }
      }
      #endregion

      #region InterfaceFamily

      /// <summary>
      /// The interface family code is two characters. Mapping between the enum and the text is left
      /// to InterfaceTypes.
      /// </summary>
      public class InterfaceFamily : baseFidelio
      {
        private InterfaceTypes.enCode _Value;
        public InterfaceTypes.enCode Value
        {
          get { return _Value; }
          set
          {
            _Value = value;
            Text = InterfaceTypes.ConvertEnumToString(_Value);
          }
        }
        public InterfaceFamily()
          : base(2, "IF")
        {
        }

        /// <summary>
        /// Text keeps the wire characters as received; only Value goes through
        /// InterfaceTypes.ConvertStringToEnum.
        /// </summary>
        public InterfaceFamily(string Data)
          : base(Data, 2, "IF")
        {
          _Value = InterfaceTypes.ConvertStringToEnum(Data);
        }
      }
      #endregion

      #region RequestType

      /// <summary>
      /// Written as four zero-padded digits, so 7 becomes "0007".
      /// </summary>
      public class RequestType : baseFidelio
      {
        private long _Value = 0;
        public long Value
        {
          get { return _Value; }
          set
          {
            _Value = value;
            Text = _Value.ToString("D4");
          }
        }
        public RequestType()
          : base(4, "RT")
        {
        }

        public RequestType(string Data)
          : base(Data, 4, "RT")
        {
          // Parsed data of up to four characters. Text keeps the received form, so "7" is written
          // back as "RT7", while assigning Value = 7 writes "RT0007".
          _Value = Convert.ToInt64(Data);
        }
      }
      #endregion

      #region MaximumRecordLength

      /// <summary>
      /// Stored as text, not as a number, under "RL" with a limit of 2000 characters.
      /// </summary>
      public class MaximumRecordLength : baseFidelioString
      {
        public MaximumRecordLength()
          : base(2000, "RL")
        {
        }

        public MaximumRecordLength(string Data)
          : base(Data, 2000, "RL")
        {
        }
      }
      #endregion

      #region FieldList

      /// <summary>
      /// Kept as one string under "FL"; the IDs listed inside it are not split apart here.
      /// </summary>
      public class FieldList : baseFidelioString
      {
        public FieldList()
          : base(2000, "FL")
        {
        }

        public FieldList(string Data)
          : base(Data, 2000, "FL")
        {
        }
      }
      #endregion

      #region RecordIndicator

      /// <summary>
      /// Two characters of text under "RI", with no mapping to an enum.
      /// </summary>
      public class RecordIndicator : baseFidelioString
      {
        public RecordIndicator()
          : base(2, "RI")
        {
        }

        public RecordIndicator(string Data)
          : base(Data, 2, "RI")
        {
        }
      }
      #endregion

      #region EFTTimeout

      /// <summary>
      /// Keeps the timeout values from one field, split on the TimeoutValues separator. Empty
      /// entries are dropped, and a non-numeric or out-of-range Int16 entry throws.
      /// </summary>
      public class EFTTimeout
      {
        string Text = "";
        List<Int16> lstValues = new List<short>();

        public EFTTimeout(string Data)
        {
          Text = Data;
          // Int16 limits each entry to -32768 through 32767. For example, two numbers joined by
          // the TimeoutValues separator give a two-item list, and a doubled separator adds nothing
          // because empty entries are removed.
          string[] lstValStrings = Data.Split(new char[] { (char)FidelioStringFormat.FidelioSeparator.TimeoutValues },
            StringSplitOptions.RemoveEmptyEntries);
          foreach (string iValue in lstValStrings)
          {
            lstValues.Add(Convert.ToInt16(iValue));
          }
        }
      }
      #endregion

      #region PMSVersionNumber

      public class PMSVersionNumber
      {
        string Text = "";
        double Value = 0;
        public PMSVersionNumber(string Data)
        {
          Text = Data;
          Value = Convert.ToDouble(Data);
        }
      }
      #endregion

      #region IFCDriverVersion

      public class IFCDriverVersion
      {
        string Text = "";
        double Value = 0;
        public IFCDriverVersion(string Data)
        {
          Text = Data;
          // Parsed the same way as PMSVersionNumber, so the same culture and empty-data rules
          // apply.
          Value = Convert.ToDouble(Data);
        }
      }
      #endregion

      #region IFCVersionNumber

      public class IFCVersionNumber
      {
        string Text = "";
        double Value = 0;
        public IFCVersionNumber(string Data)
        {
          Text = Data;
          // Parsed the same way as PMSVersionNumber, so the same culture and empty-data rules
          // apply.
          Value = Convert.ToDouble(Data);
        }
      }
      #endregion

      #region RoomPaymentmethods

      public class RoomPaymentmethods
      {
        string Text = "";
        string[] lstValues = null;

        public RoomPaymentmethods(string Data)
        {
          Text = Data;
          // Empty entries between separators are dropped.
          lstValues = Data.Split(new char[] { (char)FidelioStringFormat.FidelioSeparator.RoomPaymentmethods },
            StringSplitOptions.RemoveEmptyEntries);
        }
      }
      #endregion

      #region ReservationNumber

      /// <summary>
      /// A ten-digit zero-padded number under "G#", so assigning Value = 123 writes "G#0000000123".
      /// </summary>
      public class ReservationNumber : baseFidelioInt
      {
        public ReservationNumber()
          : base(10, "G#")
        {
        }

        public ReservationNumber(string Data)
          : base(Data, 10, "G#")
        {
        }
      }
      #endregion

      #region RoomNumber

      /// <summary>
      /// Room numbers stay text, so "0101" keeps its leading zero; the limit is eight characters
      /// and only parsed data is checked against it.
      /// </summary>
      public class RoomNumber : baseFidelioString
      {
        public RoomNumber()
          : base(8, "RN")
        {

        }

        public RoomNumber(string Data)
          : base(Data, 8, "RN")
        {

        }
      }
      #endregion

      #region Duration

      /// <summary>
      /// Shares the HHMMSS form, so a duration of 1 hour 5 minutes 30 seconds is "010530". Parsed
      /// data with an hour of 24 or more throws in the base constructor.
      /// </summary>
      public class Duration : baseFidelioTime
      {
        public Duration()
          : base("DU")
        {

        }

        public Duration(string Time)
          : base(Time, "DU")
        {

        }

        /// <summary>
        /// Passes the DateTime to the base constructor, which has the same effect as FidelioTime's
        /// direct assignment: Value holds the time and Text stays empty.
        /// </summary>
        public Duration(DateTime Time)
          : base(Time, "DU")
        {

        }
      }
      #endregion

      #region DialedDigits

      /// <summary>
      /// Kept as text, so leading zeros and any non-digit characters survive; the limit is 23
      /// characters.
      /// </summary>
      public class DialedDigits : baseFidelioString
      {
        public DialedDigits()
          : base(23, "DD")
        {
        }

        public DialedDigits(string Data)
          : base(Data, 23, "DD")
        {
        }
      }
      #endregion

      #region MinibarArticle

      /// <summary>
      /// The minibar article number is written without padding, so 5 becomes "5", unlike
      /// baseFidelioInt.
      /// </summary>
      public class MinibarArticle : baseFidelio
      {
        private long _Value = 0;

        public long Value
        {
          get { return _Value; }
          set
          {
            _Value = value;
            Text = _Value.ToString();
          }
        }
        public MinibarArticle()
          : base(4, "MA")
        {
        }

        public MinibarArticle(string Data)
          : base(Data, 4, "MA")
        {
          // The base check limits wire data to four characters, so numbers up to 9999 parse; the
          // Value setter applies no limit of its own.
          _Value = Convert.ToInt64(Data);
        }

        /// <summary>
        /// Public, and hides the internal base method with the same output rule, so calls through a
        /// baseFidelio reference reach the base version and get the same text.
        /// </summary>
        public string ToFidelioString()
        {
          string FieldSeparator = string.Format("{0}", (char)FidelioStringFormat.FidelioSeparator.StringSeparator);

          if (!string.IsNullOrEmpty(Text))
          {
            return FieldID + Text + FieldSeparator;
          }
          return string.Empty;
        }
      }
      #endregion

      #region NumberOfArticles

      /// <summary>
      /// Two digits zero-padded, so 5 writes as "M#05", while 100 writes as "M#100" because padding
      /// never trims.
      /// </summary>
      public class NumberOfArticles : baseFidelioInt
      {
        public NumberOfArticles()
          : base(2, "M#")
        {
        }

        public NumberOfArticles(string Data)
          : base(Data, 2, "M#")
        {
        }
      }
      #endregion

      #region MeterOrTaxPulse

      /// <summary>
      /// A ten-digit zero-padded count under "MP", with the same padding rule as ReservationNumber.
      /// </summary>
      public class MeterOrTaxPulse : baseFidelioInt
      {
        public MeterOrTaxPulse()
          : base(10, "MP")
        {
        }

        public MeterOrTaxPulse(string Data)
          : base(Data, 10, "MP")
        {
        }
      }
      #endregion

      #region PostingType

      public class PostingType : baseFidelio
      {
        private PostingTypes.enCode _Value;

        public PostingTypes.enCode Value
        {
          get { return _Value; }
          set
          {
            _Value = value;
            Text = PostingTypes.ConvertEnumToString(_Value);
          }
        }
        public PostingType()
          : base(1, "PT")
        {
        }

        public PostingType(string Data)
          : base(Data, 1, "PT")
        {
          // Unlike most parsing constructors, this goes through the Value setter, so Text is
          // rebuilt by PostingTypes.ConvertEnumToString instead of keeping the wire character.
          Value = PostingTypes.ConvertStringToEnum(Data);
        }
      }
      #endregion

      #region SalesOutlet

      /// <summary>
      /// Five digits zero-padded, so 12 writes as "SO00012".
      /// </summary>
      public class SalesOutlet : baseFidelioInt
      {
        public SalesOutlet()
          : base(5, "SO")
        {
        }

        public SalesOutlet(string Data)
          : base(Data, 5, "SO")
        {
        }
      }
      #endregion

      #region TotalPostingAmount

      /// <summary>
      /// An amount is sent as whole hundredths. A value of 1234.5 is written as "123450", and
      /// "123450" is read back as 1234.5.
      /// </summary>
      public class TotalPostingAmount : baseFidelio
      {
        private double _Value = 0;

        public double Value
        {
          get { return _Value; }
          set
          {
            // Rounding to cents uses banker's rounding, so 0.125 becomes 0.12 and 0.135 becomes
            // 0.14.
            _Value = Math.Round(value, 2, MidpointRounding.ToEven);
            // The scaled value is rounded again, since hundredths such as 0.29 scale to
            // 28.999999999999996.
            double Value2Send = Math.Round(_Value * 100);
            // A value with more than 15 characters once scaled is not rejected here.
            Text = Value2Send.ToString();
          }
        }
        public TotalPostingAmount()
          : base(15, "TA")
        {
        }

        public TotalPostingAmount(string Data)
          : base(Data, 15, "TA")
        {
          // The wire data must be an integer count of hundredths. A decimal point makes the parse
          // throw.
          long Data2Dbl = Convert.ToInt64(Data);

          // Division by 100.0 keeps the result floating point, so "123450" gives 1234.5 and "-500"
          // gives -5. Text keeps the received digits and Value is not rounded again.
          _Value = Data2Dbl / 100.0;
        }
      }
      #endregion

      #region PostingSequenceNumber

      /// <summary>
      /// Width 4, so the number wraps: 10000 is written and stored as 0.
      /// </summary>
      public class PostingSequenceNumber : baseFidelioLimitedInt
      {
        /// <summary>
        /// Shared by both constructors so the width, and therefore the point where the number
        /// wraps, is set in one place.
        /// </summary>
        private const int DataLen = 4;

        public PostingSequenceNumber()
          : base(DataLen, "P#")
        {
        }

        public PostingSequenceNumber(string Data)
          : base(Data, DataLen, "P#")
        {
        }
      }
      #endregion

      #region ClearText

      /// <summary>
      /// Free text under "CT" with a limit of 100 characters.
      /// </summary>
      public class ClearText : baseFidelioString
      {
        public ClearText()
          : base(100, "CT")
        {
        }

        public ClearText(string Data)
          : base(Data, 100, "CT")
        {
        }
      }
      #endregion

      #region PostingCallType

      /// <summary>
      /// One character of text under "PC", with no mapping to an enum.
      /// </summary>
      public class PostingCallType : baseFidelioString
      {
        public PostingCallType()
          : base(1, "PC")
        {
        }

        public PostingCallType(string Data)
          : base(Data, 1, "PC")
        {
        }
      }
      #endregion

      #region ShareFlag

      /// <summary>
      /// A Y/N flag under "GS"; it is a separate field from SwapFlag, which is "SF".
      /// </summary>
      public class ShareFlag : baseFidelioBool
      {
        public ShareFlag()
          : base("GS")
        {
        }

        public ShareFlag(string Data)
          : base(Data, "GS")
        {
        }
      }
      #endregion

      #region UserDefinable0

      public class UserDefinable0 : baseFidelioString
      {
        /// <summary>
        /// A length of -1 turns off the length check for this and the other user-definable fields.
        /// </summary>
        public UserDefinable0()
          : base(-1, "A0")
        {
        }

        public UserDefinable0(string Data)
          : base(Data, -1, "A0")
        {
        }
      }
      #endregion

      #region UserDefinable1

      /// <summary>
      /// A1 through A9 below follow the same pattern as A0, differing only in ID, with no length
      /// limit.
      /// </summary>
      public class UserDefinable1 : baseFidelioString
      {
        public UserDefinable1()
          : base(-1, "A1")
        {
        }

        public UserDefinable1(string Data)
          : base(Data, -1, "A1")
        {
        }
      }
      #endregion

      #region UserDefinable2

      public class UserDefinable2 : baseFidelioString
      {
        public UserDefinable2()
          : base(-1, "A2")
        {
        }

        public UserDefinable2(string Data)
          : base(Data, -1, "A2")
        {
        }
      }
      #endregion

      #region UserDefinable3

      public class UserDefinable3 : baseFidelioString
      {
        public UserDefinable3()
          : base(-1, "A3")
        {
        }

        public UserDefinable3(string Data)
          : base(Data, -1, "A3")
        {
        }
      }
      #endregion

      #region UserDefinable4

      public class UserDefinable4 : baseFidelioString
      {
        public UserDefinable4()
          : base(-1, "A4")
        {
        }

        public UserDefinable4(string Data)
          : base(Data, -1, "A4")
        {
        }
      }
      #endregion

      #region UserDefinable5

      public class UserDefinable5 : baseFidelioString
      {
        public UserDefinable5()
          : base(-1, "A5")
        {
        }

        public UserDefinable5(string Data)
          : base(Data, -1, "A5")
        {
        }
      }
      #endregion

      #region UserDefinable6

      public class UserDefinable6 : baseFidelioString
      {
        public UserDefinable6()
          : base(-1, "A6")
        {
        }

        public UserDefinable6(string Data)
          : base(Data, -1, "A6")
        {
        }
      }
      #endregion

      #region UserDefinable7

      public class UserDefinable7 : baseFidelioString
      {
        public UserDefinable7()
          : base(-1, "A7")
        {
        }

        public UserDefinable7(string Data)
          : base(Data, -1, "A7")
        {
        }
      }
      #endregion

      #region UserDefinable8

      public class UserDefinable8 : baseFidelioString
      {
        public UserDefinable8()
          : base(-1, "A8")
        {
        }

        public UserDefinable8(string Data)
          : base(Data, -1, "A8")
        {
        }
      }
      #endregion

      #region UserDefinable9

      public class UserDefinable9 : baseFidelioString
      {
        public UserDefinable9()
          : base(-1, "A9")
        {
        }

        public UserDefinable9(string Data)
          : base(Data, -1, "A9")
        {
        }
      }
      #endregion

      #region GuestFirstName

      /// <summary>
      /// The guest text fields below differ only in ID and limit: GF 20, GG 10, GL 2, GN 40, GT 20,
      /// GV 20 and MR 2 characters, with the limit checked only on parsed data.
      /// </summary>
      public class GuestFirstName : baseFidelioString
      {
        public GuestFirstName()
          : base(20, "GF")
        {
        }

        public GuestFirstName(string Data)
          : base(Data, 20, "GF")
        {
        }
      }
      #endregion

      #region GroupNumber

      public class GroupNumber : baseFidelioString
      {
        public GroupNumber()
          : base(10, "GG")
        {
        }

        public GroupNumber(string Data)
          : base(Data, 10, "GG")
        {
        }
      }
      #endregion

      #region GuestLanguage

      public class GuestLanguage : baseFidelioString
      {
        public GuestLanguage()
          : base(2, "GL")
        {
        }

        public GuestLanguage(string Data)
          : base(Data, 2, "GL")
        {
        }
      }
      #endregion

      #region GuestName

      public class GuestName : baseFidelioString
      {
        public GuestName()
          : base(40, "GN")
        {
        }

        public GuestName(string Data)
          : base(Data, 40, "GN")
        {
        }
      }
      #endregion

      #region GuestTitle

      public class GuestTitle : baseFidelioString
      {
        public GuestTitle()
          : base(20, "GT")
        {
        }

        public GuestTitle(string Data)
          : base(Data, 20, "GT")
        {
        }
      }

      #endregion

      #region GuestVIPStatus

      public class GuestVIPStatus : baseFidelioString
      {
        public GuestVIPStatus()
          : base(20, "GV")
        {
        }

        public GuestVIPStatus(string Data)
          : base(Data, 20, "GV")
        {
        }
      }

      #endregion

      #region Minibar

      public class Minibar : baseFidelioString
      {
        public Minibar()
          : base(2, "MR")
        {
        }

        public Minibar(string Data)
          : base(Data, 2, "MR")
        {
        }
      }

      #endregion

      #region NoPostStatus

      /// <summary>
      /// A Y/N flag under "NP", parsed and written like the other baseFidelioBool fields.
      /// </summary>
      public class NoPostStatus : baseFidelioBool
      {
        public NoPostStatus()
          : base("NP")
        {
        }

        public NoPostStatus(string Data)
          : base(Data, "NP")
        {
        }
      }

      #endregion

      #region SwapFlag

      /// <summary>
      /// A flag whose presence alone carries the meaning. It has no data and writes nothing, and
      /// constructing it marks it present.
      /// </summary>
      public class SwapFlag
      {
        public bool bPresent = false;

        public SwapFlag()
        {
          bPresent = true;
        }
      }
      #endregion

      #region CheckNumber

      /// <summary>
      /// Eight digits zero-padded under "C#".
      /// </summary>
      public class CheckNumber : baseFidelioInt
      {
        public CheckNumber()
          : base(8, "C#")
        {
        }

        public CheckNumber(string Data)
          : base(Data, 8, "C#")
        {
        }
      }
      #endregion

      #region UserID

      /// <summary>
      /// Sixteen digits zero-padded under "ID"; a long holds up to nineteen digits, so any value
      /// that passes the parse fits.
      /// </summary>
      public class UserID : baseFidelioInt
      {
        public UserID()
          : base(16, "ID")
        {
        }

        public UserID(string Data)
          : base(Data, 16, "ID")
        {
        }
      }
      #endregion

      #region TVRights

      /// <summary>
      /// Two characters of text under "TV".
      /// </summary>
      public class TVRights : baseFidelioString
      {
        public TVRights()
          : base(2, "TV")
        {
        }

        public TVRights(string Data)
          : base(Data, 2, "TV")
        {
        }
      }
      #endregion

      #region VideoRights

      public class VideoRights : baseFidelioString
      {
        public VideoRights()
          : base(2, "VR")
        {
        }

        public VideoRights(string Data)
          : base(Data, 2, "VR")
        {
        }
      }
      #endregion

      #region WorkstationID

      public class WorkstationID : baseFidelioString
      {
        public WorkstationID()
          : base(16, "WS")
        {
        }

        public WorkstationID(string Data)
          : base(Data, 16, "WS")
        {
        }
      }
      #endregion

      #region AnswerStatus

      /// <summary>
      /// The limit of 80 applies to the wire text, which AnswerStatuses maps to and from the enum
      /// in each direction.
      /// </summary>
      public class AnswerStatus : baseFidelio
      {
        AnswerStatuses.enCode _Value;
        public AnswerStatuses.enCode Value
        {
          get { return _Value; }
          set
          {
            _Value = value;
            Text = AnswerStatuses.ConvertEnumToString(value);
          }
        }
        public AnswerStatus()
          : base(80, "AS")
        {
        }

        public AnswerStatus(string Data)
          : base(Data, 80, "AS")
        {
          _Value = AnswerStatuses.ConvertStringToEnum(Data);
        }

        /// <summary>
        /// Public, and hides the internal base method with the same output rule, as in
        /// MinibarArticle.
        /// </summary>
        public string ToFidelioString()
        {
          string FieldSeparator = string.Format("{0}", (char)FidelioStringFormat.FidelioSeparator.StringSeparator);

          if (!string.IsNullOrEmpty(Text))
          { return FieldID + Text + FieldSeparator; }

          return string.Empty;
        }
      }
      #endregion

      #region ClassOfService

      /// <summary>
      /// One character under "CS", mapped through COSType in both directions.
      /// </summary>
      public class ClassOfService : baseFidelio
      {
        COSType.enValue _Value;
        public COSType.enValue Value
        {
          get { return _Value; }
          set
          {
            _Value = value;
            Text = COSType.ConvertEnumToString(_Value);
          }
        }
        public ClassOfService()
          : base(1, "CS")
        {
        }

        public ClassOfService(string Data)
          : base(Data, 1, "CS")
        {
          _Value = COSType.ConvertStringToEnum(Data);
        }
      }
      #endregion

      #region DoNotDisturb

      public class DoNotDisturb : baseFidelioBool
      {
        public DoNotDisturb()
          : base("DN")
        {
        }

        public DoNotDisturb(string Data)
          : base(Data, "DN")
        {
        }
      }
      #endregion

      #region MessageLightStatus

      public class MessageLightStatus : baseFidelioBool
      {
        public MessageLightStatus()
          : base("ML")
        {
        }

        public MessageLightStatus(string Data)
          : base(Data, "ML")
        {
        }
      }

      #endregion

      #region PrinterPort

      /// <summary>
      /// A single padded digit, so 3 writes as "PP3", while a value of 10 writes as "PP10" even
      /// though parsed data is limited to one character.
      /// </summary>
      public class PrinterPort : baseFidelioInt
      {
        public PrinterPort()
          : base(1, "PP")
        {
        }

        public PrinterPort(string Data)
          : base(Data, 1, "PP")
        {
        }
      }

      #endregion

      #region NumberOfPersons

      /// <summary>
      /// Holds one or two digits. Longer data throws, and non-numeric data throws from the
      /// conversion.
      /// </summary>
      public class NumberOfPersons
      {
        int Value = -1;
        char[] Text = new char[2];

        public NumberOfPersons(string Data)
        {
          if (Data.Length > 2) { throw new Exception("NumberOfPersons Length Error "); }

          Text = Data.ToCharArray();
          // Empty data throws here, because Convert.ToInt16 cannot parse an empty string; a
          // leading sign is accepted, so "-1" parses to -1.
          Value = Convert.ToInt16(Data);
        }
      }
      #endregion

      #region RoomStatus

      /// <summary>
      /// Empty data keeps the defaults "3" and Clean_Vacant, so an RS field with no value still
      /// writes as "RS3".
      /// </summary>
      public class RoomStatus
      {
        public string Text = "3";
        public RoomMaidStatuses.enCode Value = RoomMaidStatuses.enCode.Clean_Vacant;
        string FieldID = "RS";

        public RoomStatus(string Data)
        {
          // The length check comes before the empty check, and a null Data throws here.
          if (Data.Length > 2) { throw new Exception("RoomStatus Length Error "); }

          if (!string.IsNullOrEmpty(Data))
          {
            Text = Data;
            Value = RoomMaidStatuses.ConvertStringToEnum(Data);
          }
        }

        /// <summary>
        /// Because Text defaults to "3", this writes an RS field even when the received RS had no
        /// data, unless Text is later cleared from outside.
        /// </summary>
        internal string ToFidelioString()
        {
          string FieldSeparator = string.Format("{0}", (char)FidelioStringFormat.FidelioSeparator.StringSeparator);
          if (!string.IsNullOrEmpty(Text))
          {
            return FieldID + Text + FieldSeparator;
          }
          return string.Empty;
        }
      }
      #endregion

      #region VoiceMail

      public class VoiceMail
      {
        string Value = "";
        char[] Text = new char[4];

        public VoiceMail(string Data)
        {
          // Up to four characters, kept both as a char array and as a string; empty data is
          // accepted and gives an empty array.
          if (Data.Length > 4) { throw new Exception("VoiceMail Length Error "); }

          Text = Data.ToCharArray();
          Value = Data;
        }
      }
      #endregion

      #region GuestRights

      public class GuestRights
      {
        public class MinibarRights
        {
          char[] Text = new char[2];
        }

        public class PayTVRights
        {
          char[] Text = new char[2];
        }

        public class VideoRights
        {
          char[] Text = new char[2];
        }
      }
      #endregion
    }
    #endregion
    #region Link

    /// <summary>
    /// Groups the link-control records. Start, Alive and End carry only their ID, date and time,
    /// while Description, Record and Configuration add their own fields.
    /// </summary>
    public class Link
    {
      #region Start

      public class Start : baseRecordID_DataTime
      {
        public Start() : base("LS")
        {

        }

        public Start(string[] lstFields) : base(lstFields, "LS")
        {

        }
      }
      #endregion
      #region Alive

      public class Alive : baseRecordID_DataTime
      {
        public Alive() : base("LA")
        {

        }

        public Alive(string[] lstFields) : base(lstFields, "LA")
        {

        }
      }
      #endregion
      #region End

      public class End : baseRecordID_DataTime
      {
        public End() : base("LE")
        {

        }

        public End(string[] lstFields) : base(lstFields, "LE")
        {

        }
      }

      #endregion
      #region Description

      /// <summary>
      /// The base constructor reads DA/TI from the same array first. This loop then sees those IDs
      /// again and reports them as unknown on the console without failing.
      /// </summary>
      public class Description : baseRecordID_DataTime
      {
        public Common.InterfaceFamily InterfaceFamily = new Common.InterfaceFamily();
        public Common.Version Version = new Common.Version();
        public Common.RequestType RequestType = new Common.RequestType();
        public Common.MaximumRecordLength MaximumRecordLength = new Common.MaximumRecordLength();

        public Description()
          : base("LD")
        {
          InterfaceFamily = new Common.InterfaceFamily();
          Version = new Common.Version();
          RequestType = new Common.RequestType();
          MaximumRecordLength = new Common.MaximumRecordLength();
        }

        public Description(string[] lstFields)
          : base(lstFields, "LD")
        {
          for (int iField = 1; iField < lstFields.Length; iField++)
          {
            Common.GetFieldData(lstFields[iField], out string FieldID, out string FieldData);

            switch (FieldID)
            {
              // Each known ID replaces the default field object, and a repeated ID keeps the last
              // occurrence.
              case "IF":
                InterfaceFamily = new Common.InterfaceFamily(FieldData);
                break;
              case "V#":
                Version = new Common.Version(FieldData);
                break;
              case "RT":
                RequestType = new Common.RequestType(FieldData);
                break;
              case "RL":
                MaximumRecordLength = new Common.MaximumRecordLength(FieldData);
                break;
              default:
                Console.WriteLine("Description code not found");
                break;
            }
          }
        }

        /// <summary>
        /// Fields are written in a fixed order after the ID, date and time. Empty fields are left
        /// out.
        /// </summary>
        internal string ToFidelioString()
        {
          // For example, with Date and Time unset and only RequestType.Value = 7, the output is
          // "LD" and "RT0007", each followed by the separator, because the other fields are empty.
          string stringResult = base.ToFidelioString();

          stringResult += InterfaceFamily.ToFidelioString();
          stringResult += Version.ToFidelioString();
          stringResult += RequestType.ToFidelioString();
          stringResult += MaximumRecordLength.ToFidelioString();
          return stringResult;
        }
      }
      #endregion
      #region Record

      /// <summary>
      /// Derives from baseRecordID rather than the date/time base, so DA or TI in its input reach
      /// the default branch and are reported as unknown.
      /// </summary>
      public class Record : baseRecordID
      {
        public Common.FieldList FieldList = new Common.FieldList();
        public Common.RecordIndicator RecordIndicator = new Common.RecordIndicator();

        public Record()
          : base("LR")
        {
        }

        public Record(string[] lstFields)
          : base("LR")
        {
          for (int iField = 1; iField < lstFields.Length; iField++)
          {
            Common.GetFieldData(lstFields[iField], out string FieldID, out string FieldData);

            switch (FieldID)
            {
              case "FL":
                FieldList = new Common.FieldList(FieldData);
                break;
              case "RI":
                RecordIndicator = new Common.RecordIndicator(FieldData);
                break;
              default:
                Console.WriteLine("Record code not found");
                break;
            }
          }
        }

        internal string ToFidelioString()
        {
          string stringResult = base.ToFidelioString();
          // The record indicator is written before the field list, which differs from the order in
          // which they are parsed.
          stringResult += RecordIndicator.ToFidelioString();
          stringResult += FieldList.ToFidelioString();
          return stringResult;
        }
      }
      #endregion
      #region Configuration

      /// <summary>
      /// Has no record ID base and no writer. Its fields stay null unless the matching ID is
      /// present in the input.
      /// </summary>
      public class Configuration
      {
        public Common.EFTTimeout EFTTimeout;
        public Common.PMSVersionNumber PMSVersionNumber;
        public Common.IFCDriverVersion IFCDriverVersion;
        public Common.IFCVersionNumber IFCVersionNumber;
        public Common.RoomPaymentmethods RoomPaymentmethods;

        /// <summary>
        /// A0–A3 mean something different here than in guest records. Each field is parsed into its
        /// own configuration type, and there is nothing to write this record back out.
        /// </summary>
        public Configuration(string[] lstFields)
        {
          for (int iField = 1; iField < lstFields.Length; iField++)
          {
            Common.GetFieldData(lstFields[iField], out string FieldID, out string FieldData);

            switch (FieldID)
            {
              case "A0":
                EFTTimeout = new Common.EFTTimeout(FieldData);
                break;
              case "A1":
                PMSVersionNumber = new Common.PMSVersionNumber(FieldData);
                break;
              case "A2":
                IFCDriverVersion = new Common.IFCDriverVersion(FieldData);
                break;
              case "A3":
                IFCVersionNumber = new Common.IFCVersionNumber(FieldData);
                break;
              case "RP":
                RoomPaymentmethods = new Common.RoomPaymentmethods(FieldData);
                break;
              default:
                Console.WriteLine("Record code not found");
                break;
            }
          }
        }
      }
      #endregion
    }
    #endregion
    #region DatabaseResync

    /// <summary>
    /// Groups the DR, DS and DE records, each carrying only its ID, date and time.
    /// </summary>
    public class DatabaseResync
    {
      #region Request

      public class Request : baseRecordID_DataTime
      {
        public Request() : base("DR")
        {

        }

        public Request(string[] lstFields) : base(lstFields, "DR")
        {

        }
      }
      #endregion
      #region Start

      public class Start : baseRecordID_DataTime
      {
        public Start() : base("DS")
        {

        }

        public Start(string[] lstFields) : base(lstFields, "DS")
        {

        }
      }
      #endregion
      #region End

      public class End : baseRecordID_DataTime
      {
        public End() : base("DE")
        {

        }

        public End(string[] lstFields) : base(lstFields, "DE")
        {

        }
      }
      #endregion
    }
    #endregion
    #region NightAudit

    /// <summary>
    /// Groups the NS and NE records, each carrying only its ID, date and time.
    /// </summary>
    public class NightAudit
    {
      #region Start
      public class Start : baseRecordID_DataTime
      {
        public Start() : base("NS")
        {

        }

        public Start(string[] lstFields) : base(lstFields, "NS")
        {

        }
      }
      #endregion
      #region End

      public class End : baseRecordID_DataTime
      {
        public End() : base("NE")
        {

        }

        public End(string[] lstFields) : base(lstFields, "NE")
        {

        }
      }
      #endregion
    }
    #endregion
    #region Guest

    public class Guest
    {
      #region baseGuest

      /// <summary>
      /// Holds the fields shared by guest check-in, check-out and data-change records. It has no
      /// writer of its own, so only the record ID, date and time go out through the base.
      /// </summary>
      public class baseGuest : baseRecordID_DataTime
      {
        /// <summary>
        /// Every field starts as an empty object, so callers can assign Value without null checks,
        /// and a field that is never set stays empty.
        /// </summary>
        public Common.ReservationNumber ReservationNumber = new Common.ReservationNumber();
        public Common.RoomNumber RoomNumber = new Common.RoomNumber();

        public Common.ShareFlag ShareFlag = new Common.ShareFlag();
        public Common.UserDefinable0 UserDefinable0 = new Common.UserDefinable0();
        public Common.UserDefinable1 UserDefinable1 = new Common.UserDefinable1();
        public Common.UserDefinable2 UserDefinable2 = new Common.UserDefinable2();
        public Common.UserDefinable3 UserDefinable3 = new Common.UserDefinable3();
        public Common.UserDefinable4 UserDefinable4 = new Common.UserDefinable4();
        public Common.UserDefinable5 UserDefinable5 = new Common.UserDefinable5();
        public Common.UserDefinable6 UserDefinable6 = new Common.UserDefinable6();
        public Common.UserDefinable7 UserDefinable7 = new Common.UserDefinable7();
        public Common.UserDefinable8 UserDefinable8 = new Common.UserDefinable8();
        public Common.UserDefinable9 UserDefinable9 = new Common.UserDefinable9();
        public Common.FidelioDate ArrivalDate = new Common.FidelioDate();
        public Common.FidelioDate DepartureDate = new Common.FidelioDate();
        public Common.GuestFirstName GuestFirstName = new Common.GuestFirstName();
        public Common.GroupNumber GroupNumber = new Common.GroupNumber();
        public Common.GuestLanguage Language = new Common.GuestLanguage();
        public Common.GuestName GuestName = new Common.GuestName();
        public Common.GuestTitle GuestTitle = new Common.GuestTitle();
        public Common.GuestVIPStatus GuestVIPStatus = new Common.GuestVIPStatus();
        public Common.Minibar Minibar = new Common.Minibar();
        public Common.NoPostStatus NoPostStatus = new Common.NoPostStatus();
        public Common.SwapFlag SwapFlag = new Common.SwapFlag();
        public Common.TVRights TVRights = new Common.TVRights();
        public Common.VideoRights VideoRights = new Common.VideoRights();
        public Common.WorkstationID WorkstationID = new Common.WorkstationID();

        /// <summary>
        /// Internal, so only record types in this assembly choose the ID; outside code creates
        /// CheckIn, CheckOut or one of the data-change records instead.
        /// </summary>
        internal baseGuest(string RecordID) : base(RecordID)
        {

        }

        /// <summary>
        /// IDs not listed here, including DA, TI and RO, are skipped silently so that the base and
        /// derived constructors can each take their own share.
        /// </summary>
        internal baseGuest(string[] lstFields, string RecordID) : base(lstFields, RecordID)
        {
          for (int iField = 1; iField < lstFields.Length; iField++)
          {
            Common.GetFieldData(lstFields[iField], out string FieldID, out string FieldData);

            switch (FieldID)
            {
              case "G#":
                ReservationNumber = new Common.ReservationNumber(FieldData);
                break;
              case "RN":
                RoomNumber = new Common.RoomNumber(FieldData);
                break;
              case "GS":
                ShareFlag = new Common.ShareFlag(FieldData);
                break;
              case "A0":
                UserDefinable0 = new Common.UserDefinable0(FieldData);
                break;
              case "A1":
                UserDefinable1 = new Common.UserDefinable1(FieldData);
                break;
              case "A2":
                UserDefinable2 = new Common.UserDefinable2(FieldData);
                break;
              case "A3":
                UserDefinable3 = new Common.UserDefinable3(FieldData);
                break;
              case "A4":
                UserDefinable4 = new Common.UserDefinable4(FieldData);
                break;
              case "A5":
                UserDefinable5 = new Common.UserDefinable5(FieldData);
                break;
              case "A6":
                UserDefinable6 = new Common.UserDefinable6(FieldData);
                break;
              case "A7":
                UserDefinable7 = new Common.UserDefinable7(FieldData);
                break;
              case "A8":
                UserDefinable8 = new Common.UserDefinable8(FieldData);
                break;
              case "A9":
                UserDefinable9 = new Common.UserDefinable9(FieldData);
                break;
              case "GA":
                ArrivalDate = new Common.FidelioDate(FieldData);
                break;
              case "GD":
                DepartureDate = new Common.FidelioDate(FieldData);
                break;
              case "GF":
                GuestFirstName = new Common.GuestFirstName(FieldData);
                break;
              case "GG":
                GroupNumber = new Common.GroupNumber(FieldData);
                break;
              case "GL":
                Language = new Common.GuestLanguage(FieldData);
                break;
              case "GN":
                GuestName = new Common.GuestName(FieldData);
                break;
              case "GT":
                GuestTitle = new Common.GuestTitle(FieldData);
                break;
              case "GV":
                GuestVIPStatus = new Common.GuestVIPStatus(FieldData);
                break;
              case "MR":
                Minibar = new Common.Minibar(FieldData);
                break;
              case "NP":
                NoPostStatus = new Common.NoPostStatus(FieldData);
                break;
              case "SF":
                // The data part of SF is ignored; only the presence of the field is recorded.
                SwapFlag = new Common.SwapFlag();
                break;
              case "TV":
                TVRights = new Common.TVRights(FieldData);
                break;
              case "VR":
                VideoRights = new Common.VideoRights(FieldData);
                break;
              case "WS":
                WorkstationID = new Common.WorkstationID(FieldData);
                break;
            }
          }
        }
      }
      #endregion

      #region CheckIn

      /// <summary>
      /// The guest check-in record "GI"; it adds nothing to baseGuest.
      /// </summary>
      public class CheckIn : baseGuest
      {
        public CheckIn() : base("GI")
        {

        }

        public CheckIn(string[] lstFields) : base(lstFields, "GI")
        {

        }
      }
      #endregion

      #region CheckOut

      /// <summary>
      /// The guest check-out record "GO"; it adds nothing to baseGuest.
      /// </summary>
      public class CheckOut : baseGuest
      {
        public CheckOut() : base("GO")
        {

        }

        public CheckOut(string[] lstFields) : base(lstFields, "GO")
        {

        }
      }
      #endregion
      #region DataChange/RoomChange

      /// <summary>
      /// Shares the ID "GC" with DataChange_NameChange, so the ID alone does not tell the two
      /// apart; the caller chooses which type to parse into.
      /// </summary>
      public class DataChange_RoomChange : baseGuest
      {
        /// <summary>
        /// Filled from RO, and left empty if the input has none.
        /// </summary>
        public Common.RoomNumber OldRoomNumber = new Common.RoomNumber();

        public DataChange_RoomChange() : base("GC")
        {

        }

        /// <summary>
        /// Only RO is read here, and baseGuest has already taken the other fields.
        /// </summary>
        public DataChange_RoomChange(string[] lstFields) : base(lstFields, "GC")
        {
          for (int iField = 1; iField < lstFields.Length; iField++)
          {
            Common.GetFieldData(lstFields[iField], out string FieldID, out string FieldData);

            switch (FieldID)
            {
              case "RO":
                OldRoomNumber = new Common.RoomNumber(FieldData);
                break;
            }
          }
        }
      }
      #endregion
      #region DataChange/NameChange

      public class DataChange_NameChange : baseGuest
      {
        public DataChange_NameChange() : base("GC")
        {

        }

        public DataChange_NameChange(string[] lstFields) : base(lstFields, "GC")
        {

        }
      }
      #endregion
    }
    #endregion
    #region RoomData

    public class RoomData
    {
      #region EquipmentStatus

      /// <summary>
      /// Unlike the other records, these fields start out null and are set only when present in the
      /// parsed input.
      /// </summary>
      public class EquipmentStatus : baseRecordID
      {
        public Common.RoomNumber RoomNumber;
        public Common.ClassOfService ClassofService;
        public Common.ClearText ClearText;
        public Common.DoNotDisturb DoNotDisturb;
        public Common.ReservationNumber ReservationNumber;
        public Common.MessageLightStatus MessageLightStatus;
        public Common.Minibar MinibarRights;
        public Common.PrinterPort PrinterPort;
        public Common.NumberOfPersons NumberofPersons;
        public Common.RoomStatus RoomStatus;
        public Common.TVRights TVRights;
        public Common.VoiceMail VoiceMail;

        public EquipmentStatus()
          : base("RE")
        {

        }

        /// <summary>
        /// Unknown IDs, including DA and TI, fall through the switch silently here, with no console
        /// output.
        /// </summary>
        public EquipmentStatus(string[] lstFields)
          : base("RE")
        {
          for (int iField = 1; iField < lstFields.Length; iField++)
          {
            Common.GetFieldData(lstFields[iField], out string FieldID, out string FieldData);

            switch (FieldID)
            {
              case "RN":
                RoomNumber = new Common.RoomNumber(FieldData);
                break;
              case "CS":
                ClassofService = new Common.ClassOfService(FieldData);
                break;
              case "CT":
                ClearText = new Common.ClearText(FieldData);
                break;
              case "DN":
                DoNotDisturb = new Common.DoNotDisturb(FieldData);
                break;
              case "G#":
                ReservationNumber = new Common.ReservationNumber(FieldData);
                break;
              case "ML":
                MessageLightStatus = new Common.MessageLightStatus(FieldData);
                break;
              case "MR":
                MinibarRights = new Common.Minibar(FieldData);
                break;
              case "PP":
                PrinterPort = new Common.PrinterPort(FieldData);
                break;
              case "PU":
                // PU parses into NumberOfPersons, which throws on empty, non-numeric or over-long
                // data, and that stops construction of the whole record.
                NumberofPersons = new Common.NumberOfPersons(FieldData);
                break;
              case "RS":
                // RoomStatus accepts empty data and keeps its defaults, so an empty RS still gives
                // a usable object.
                RoomStatus = new Common.RoomStatus(FieldData);
                break;
              case "TV":
                TVRights = new Common.TVRights(FieldData);
                break;
              case "VM":
                VoiceMail = new Common.VoiceMail(FieldData);
                break;
            }
          }
        }

        /// <summary>
        /// RoomNumber is written without a null check, so it must be set before calling this. The
        /// other fields are written only when present, and only DN, ML and RS are included at all.
        /// </summary>
        internal string ToFidelioString()
        {
          // Derives from baseRecordID, so no DA or TI are written. For example, RoomNumber set to
          // "101" and a new DoNotDisturb with Value = true give "RE", "RN101" and "DNY", each
          // followed by the separator.
          string stringResult = base.ToFidelioString();
          stringResult += RoomNumber.ToFidelioString();
          if (DoNotDisturb != null) { stringResult += DoNotDisturb.ToFidelioString(); }
          if (MessageLightStatus != null) { stringResult += MessageLightStatus.ToFidelioString(); }
          if (RoomStatus != null) { stringResult += RoomStatus.ToFidelioString(); }
          return stringResult;
        }
      }
      #endregion
    }
    #endregion
    #region Wakeup

    public class Wakeup
    {
      #region baseWakeup

      /// <summary>
      /// Shared shape for wake-up records: the ID, date, time and room number.
      /// </summary>
      public class baseWakeup : baseRecordID_DataTime
      {
        public Common.RoomNumber RoomNumber = new Common.RoomNumber();
        public baseWakeup(string RecordID) : base(RecordID) { }

        /// <summary>
        /// The base constructor takes DA and TI, this loop takes RN, and every other ID falls
        /// through silently so derived records can read their own.
        /// </summary>
        public baseWakeup(string[] lstFields, string RecordID)
          : base(lstFields, RecordID)
        {
          for (int iField = 1; iField < lstFields.Length; iField++)
          {
            Common.GetFieldData(lstFields[iField], out string FieldID, out string FieldData);

            switch (FieldID)
            {
              case "RN":
                RoomNumber = new Common.RoomNumber(FieldData);
                break;
            }
          }
        }

        /// <summary>
        /// For example, room "101" with only Time.Value set to 07:00:00 gives "WR", "TI070000" and
        /// "RN101", each followed by the separator; Date is left out because it is still at its
        /// default.
        /// </summary>
        internal string ToFidelioString()
        {
          string stringResult = base.ToFidelioString();
          stringResult += RoomNumber.ToFidelioString();
          return stringResult;
        }
      }
      #endregion
      #region Request

      /// <summary>
      /// The wake-up request "WR"; it adds nothing to baseWakeup and uses its writer.
      /// </summary>
      public class Request : baseWakeup
      {
        public Request()
          : base("WR") { }

        public Request(string[] lstFields)
          : base(lstFields, "WR") { }
      }
      #endregion
      #region Answer

      public class Answer : baseWakeup
      {
        public Common.AnswerStatus AnswerStatus = new Common.AnswerStatus();

        public Answer()
          : base("WA") { }

        /// <summary>
        /// Only AS is read here; RN, DA and TI were already taken by the base constructors, and
        /// other IDs are ignored without output.
        /// </summary>
        public Answer(string[] lstFields)
          : base(lstFields, "WA")
        {
          for (int iField = 1; iField < lstFields.Length; iField++)
          {
            Common.GetFieldData(lstFields[iField], out string FieldID, out string FieldData);

            switch (FieldID)
            {
              case "AS":
                AnswerStatus = new Common.AnswerStatus(FieldData);
                break;
            }
          }
        }

        /// <summary>
        /// A public method with the same signature as the one in baseWakeup. Callers that hold a
        /// baseWakeup reference get the base output, without the answer status.
        /// </summary>
        public string ToFidelioString()
        {
          string stringResult = base.ToFidelioString();
          stringResult += AnswerStatus.ToFidelioString();
          return stringResult;
        }
      }
      #endregion
      #region Clear

      /// <summary>
      /// The wake-up clear record "WC"; it adds nothing to baseWakeup and uses its writer.
      /// </summary>
      public class Clear : baseWakeup
      {
        public Clear()
          : base("WC") { }

        public Clear(string[] lstFields)
          : base(lstFields, "WC")
        {

        }
      }
      #endregion
    }
    #endregion
    #region PointofSale

    public class PointofSale
    {
      #region PostingSimple

      public class PostingSimple : baseRecordID_DataTime
      {
        /// <summary>
        /// Starts empty, and since the parsing constructor never replaces it, it is written only if
        /// the caller assigns Value.
        /// </summary>
        public Common.Duration Duration = new Common.Duration();
        public Common.DialedDigits DialedDigits = new Common.DialedDigits();
        public Common.MinibarArticle MinibarArticle = new Common.MinibarArticle();
        public Common.NumberOfArticles NumberOfArticles = new Common.NumberOfArticles();
        public Common.MeterOrTaxPulse MeterOrTaxPulse = new Common.MeterOrTaxPulse();
        public Common.PostingType PostingType = new Common.PostingType();
        public Common.RoomNumber RoomNumber = new Common.RoomNumber();
        public Common.SalesOutlet SalesOutlet = new Common.SalesOutlet();
        public Common.TotalPostingAmount TotalPostingAmount = new Common.TotalPostingAmount();
        public Common.PostingSequenceNumber PostingSequenceNumber = new Common.PostingSequenceNumber();
        public Common.ClearText ClearText = new Common.ClearText();
        public Common.PostingCallType PostingCallType = new Common.PostingCallType();

        public PostingSimple() : base("PS") { }

        /// <summary>
        /// DA and TI are handled by the base constructor, so they also arrive here and are reported
        /// as unknown. Duration has no case here and is never filled in from input.
        /// </summary>
        public PostingSimple(string[] lstFields) : base(lstFields, "PS")
        {
          for (int iField = 1; iField < lstFields.Length; iField++)
          {
            Common.GetFieldData(lstFields[iField], out string FieldID, out string FieldData);

            switch (FieldID)
            {
              case "DD":
                DialedDigits = new Common.DialedDigits(FieldData);
                break;
              case "MA":
                MinibarArticle = new Common.MinibarArticle(FieldData);
                break;
              case "M#":
                NumberOfArticles = new Common.NumberOfArticles(FieldData);
                break;
              case "MP":
                MeterOrTaxPulse = new Common.MeterOrTaxPulse(FieldData);
                break;
              case "PT":
                PostingType = new Common.PostingType(FieldData);
                break;
              case "RN":
                RoomNumber = new Common.RoomNumber(FieldData);
                break;
              case "SO":
                SalesOutlet = new Common.SalesOutlet(FieldData);
                break;
              case "TA":
                // TA is parsed from hundredths, so "1250" becomes 12.5, and data with a decimal
                // point throws.
                TotalPostingAmount = new Common.TotalPostingAmount(FieldData);
                break;
              case "P#":
                PostingSequenceNumber = new Common.PostingSequenceNumber(FieldData);
                break;
              case "CT":
                ClearText = new Common.ClearText(FieldData);
                break;
              case "PC":
                PostingCallType = new Common.PostingCallType(FieldData);
                break;
              default:
                Console.WriteLine("PostingSimple FieldID not found");
                break;
            }
          }
        }

        /// <summary>
        /// The output order is fixed and ends with Duration. Empty fields are left out.
        /// </summary>
        internal string ToFidelioString()
        {
          // For example, RoomNumber "101", TotalPostingAmount.Value = 12.5 and
          // PostingSequenceNumber.Value = 1 give "PS", "RN101", "TA1250" and "P#0001", each
          // followed by the separator, after any DA and TI.
          string StringResult = base.ToFidelioString();

          StringResult += DialedDigits.ToFidelioString();
          StringResult += MinibarArticle.ToFidelioString();
          StringResult += NumberOfArticles.ToFidelioString();
          StringResult += MeterOrTaxPulse.ToFidelioString();
          StringResult += PostingType.ToFidelioString();
          StringResult += RoomNumber.ToFidelioString();
          StringResult += SalesOutlet.ToFidelioString();
          StringResult += TotalPostingAmount.ToFidelioString();
          StringResult += PostingSequenceNumber.ToFidelioString();
          StringResult += ClearText.ToFidelioString();
          StringResult += PostingCallType.ToFidelioString();
          StringResult += Duration.ToFidelioString();

          return StringResult;
        }
      }
      #endregion
      #region PostingRequest

      public class PostingRequest
      {

      }
      #endregion
      #region PostinList

      public class PostingList
      {

      }
      #endregion
      #region PostingAnswer

      /// <summary>
      /// The posting answer "PA". Every field starts as an empty object, so only fields that are
      /// parsed or assigned produce output.
      /// </summary>
      public class PostingAnswer : baseRecordID_DataTime
      {
        public Common.AnswerStatus AnswerStatus = new Common.AnswerStatus();
        public Common.ClearText ClearText = new Common.ClearText();
        public Common.RoomNumber RoomNumber = new Common.RoomNumber();
        public Common.WorkstationID WorkstationID = new Common.WorkstationID();
        public Common.CheckNumber CheckNumber = new Common.CheckNumber();
        public Common.ReservationNumber ReservationNumber = new Common.ReservationNumber();
        public Common.GuestName GuestName = new Common.GuestName();
        public Common.UserID UserID = new Common.UserID();
        public Common.SalesOutlet SalesOutlet = new Common.SalesOutlet();
        public Common.PostingSequenceNumber PostingSequenceNumber = new Common.PostingSequenceNumber();

        public PostingAnswer() : base("PA") { }

        /// <summary>
        /// DA and TI from the base also reach the default branch here and are reported as unknown.
        /// </summary>
        public PostingAnswer(string[] lstFields) : base(lstFields, "PA")
        {
          for (int iField = 1; iField < lstFields.Length; iField++)
          {
            Common.GetFieldData(lstFields[iField], out string FieldID, out string FieldData);

            switch (FieldID)
            {
              case "AS":
                AnswerStatus = new Common.AnswerStatus(FieldData);
                break;
              case "CT":
                ClearText = new Common.ClearText(FieldData);
                break;
              case "RN":
                RoomNumber = new Common.RoomNumber(FieldData);
                break;
              case "WS":
                WorkstationID = new Common.WorkstationID(FieldData);
                break;
              case "C#":
                CheckNumber = new Common.CheckNumber(FieldData);
                break;
              case "G#":
                ReservationNumber = new Common.ReservationNumber(FieldData);
                break;
              case "GN":
                GuestName = new Common.GuestName(FieldData);
                break;
              case "ID":
                UserID = new Common.UserID(FieldData);
                break;
              case "P#":
                PostingSequenceNumber = new Common.PostingSequenceNumber(FieldData);
                break;
              case "SO":
                SalesOutlet = new Common.SalesOutlet(FieldData);
                break;

              default:
                Console.WriteLine("PostingSimple FieldID not found");
                break;
            }
          }
        }

        internal string ToFidelioString()
        {
          // The order differs from PostingSimple: answer status and clear text come first, then
          // room, workstation and check numbers, and the sequence number last.
          string StringResult = base.ToFidelioString();

          StringResult += AnswerStatus.ToFidelioString();
          StringResult += ClearText.ToFidelioString();
          StringResult += RoomNumber.ToFidelioString();
          StringResult += WorkstationID.ToFidelioString();
          StringResult += CheckNumber.ToFidelioString();
          StringResult += ReservationNumber.ToFidelioString();
          StringResult += GuestName.ToFidelioString();
          StringResult += UserID.ToFidelioString();
          StringResult += SalesOutlet.ToFidelioString();
          StringResult += PostingSequenceNumber.ToFidelioString();

          return StringResult;
        }
      }
      #endregion
    }
    #endregion
    #region KeyServices

    public class KeyServices
    {
      #region KeyRequest

      public class KeyRequest
      {

      }
      #endregion
      #region KeyDelete

      public class KeyDelete
      {

      }
      #endregion
      #region KeyAnswer

      public class KeyAnswer
      {

      }
      #endregion
      #region KeyDataChange

      public class KeyDataChange
      {

      }
      #endregion
      #region KeyRead

      public class KeyRead
      {

      }
      #endregion
    }
    #endregion
  }
}
