/*
 * Builds and parses the line-based text messages whose command words are CHECKIN, CHECKOUT, LOCK,
 * UNLOCK, ROOMEQUIP, GUESTCHANGE, SETWAKEUP, DELWAKEUP, ROOMSTATUS, WAKEUPRES and CALLRECORD, with
 * one nested class for each that holds its fields mostly as strings. ObjectToString writes the
 * command word, then each field behind the shared separator, then the shared end-of-line bytes,
 * and returns true every time. StringToObject, where a class has one, trims those end bytes,
 * splits on the separator and assigns fields by position; it returns false only when an exception
 * is caught or the split yields no element. Dates and times are stored as invariant-culture
 * strings in the formats below, and the DateTime properties convert on each get and set. Parsing
 * writes only the fields present in the input, so fields missing from it keep whatever earlier
 * calls left there.
 */
using System;
using System.Windows.Forms;
using PMSLinkLibrary.GarlaVelFieldTypes;
using System.Globalization;

namespace PMSLinkLibrary
{
    /// <summary>
    /// Holds no state of its own; the nested classes are created on their own and reach the private
    /// static format strings below, which nested types may read.
    /// </summary>
    public class GarlaVelClass
    {
        public GarlaVelClass()
        {

        }

        /// <summary>
        /// 24-hour hours and minutes for wake-up times, so seconds are dropped when a time is
        /// stored: 07:30:45 is written as 07:30.
        /// </summary>
        static string GARLAVEL_TIMEFORMAT = "HH:mm";
        /// <summary>
        /// Used only for call ring time, so hours are not written: a ring time of 01:02:05 goes out
        /// as 02:05.
        /// </summary>
        static string GARLAVEL_DURATIONRINGTIMEFORMAT = "mm:ss";
        /// <summary>
        /// Used for the call time of day and for the call duration, both held as DateTime values.
        /// </summary>
        static string GARLAVEL_CALLTIMEFORMAT = "HH:mm:ss";
        /// <summary>
        /// Year first with zero-padded month and day, used for every date field in this file.
        /// </summary>
        static string GARLAVEL_DATEFORMAT = "yyyy-MM-dd";

        /// <summary>
        /// Holds a check-in event: room, name and language of this instance.
        /// </summary>
        public class CheckIn
        {
            internal string _extensionroomnumber = String.Empty;
            internal string _guestname = String.Empty;
            internal string _guestlanguage = String.Empty;

            public string ExtensionRoomNumber
            {
                get
                {
                    return _extensionroomnumber;
                }
                set
                {
                    _extensionroomnumber = value;
                }
            }

            public string GuestName
            {
                get
                {
                    return _guestname;
                }
                set
                {
                    _guestname = value;
                }
            }

            public string GuestLanguage
            {
                get
                {
                    return _guestlanguage;
                }
                set
                {
                    _guestlanguage = value;
                }
            }

            /// <summary>
            /// Chains to the three-argument constructor so every field starts as an empty string
            /// and not null.
            /// </summary>
            public CheckIn()
                : this(String.Empty, String.Empty, String.Empty)
            {
            }
            /// <summary>
            /// Goes through the property setters, which store the values as given; a null name or
            /// language is later written like an empty one, because ObjectToString tests with
            /// IsNullOrEmpty and concatenating null adds nothing.
            /// </summary>
            public CheckIn(string extensionroomnumber, string guestname, string guestlanguage)
            {
                ExtensionRoomNumber = extensionroomnumber;
                GuestName = guestname;
                GuestLanguage = guestlanguage;
            }


            /// <summary>
            /// Optional name and language are left out when empty; an empty name before a set
            /// language keeps its empty position, so the language stays in the fourth.
            /// </summary>
            public bool ObjectToString(ref string sCheckInString)
            {
                string sRet;

                // The command word becomes field 0, which StringToObject skips without checking.
                sRet = "CHECKIN";
                // The room field is always written, even when empty, so the output has at least
                // one separator.
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _extensionroomnumber;

                // The name slot is written if either name or language is set. With an empty name
                // and language EN the fields are room, an empty field, EN; with name A and no
                // language they are room, A.
                if (!string.IsNullOrEmpty(_guestname) || !string.IsNullOrEmpty(_guestlanguage))
                {
                    sRet += GarlaVelStringFormat.Separator.StringSeparator + _guestname;
                }
                if (!string.IsNullOrEmpty(_guestlanguage))
                {
                    sRet += GarlaVelStringFormat.Separator.StringSeparator + _guestlanguage;
                }

                // StringToObject trims these end bytes again, so a line produced here can be
                // passed back in.
                sRet += GarlaVelStringFormat.ControlBytes.StringEndLine;
                // The text is handed back through the ref parameter; the bool result carries no
                // information, since it is always true.
                sCheckInString = sRet;
                return true;

            }

            /// <summary>
            /// Field 0 is the command word and is not checked. Empty fields keep their positions.
            /// Any exception, such as a null input, is reported as false.
            /// </summary>
            internal bool StringToObject(string sCheckInString)
            {
                string[] sSplitInput;
                int i = 0;

                try
                {
                    // TrimEnd removes any run of the two end characters from the tail, in either
                    // order, so input with or without the line ending parses the same.
                    sCheckInString = sCheckInString.TrimEnd(new char[] { (char)GarlaVelStringFormat.ControlBytes.CharEnd1, (char)GarlaVelStringFormat.ControlBytes.CharEnd2 });
                    // StringSplitOptions.None keeps empty fields, so an empty name between room
                    // and language still leaves the language in field 3.
                    sSplitInput = sCheckInString.Split(new string[] { GarlaVelStringFormat.Separator.StringSeparator }, StringSplitOptions.None);
                    if (sSplitInput.Length == 0)
                    {
                        return false;
                    }

                    // Starting at 1 skips the command word. Fields past the third are ignored, and
                    // a shorter input such as command plus room alone leaves name and language as
                    // they were before the call.
                    for (i = 1; i < sSplitInput.Length; i++)
                    {
                        switch (i)
                        {
                            case 1:
                                _extensionroomnumber = sSplitInput[i];
                                break;
                            case 2:
                                _guestname = sSplitInput[i];
                                break;
                            case 3:
                                _guestlanguage = sSplitInput[i];
                                break;
                        }
                    }

                }
                catch
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// The extension can only be set, and it keeps its last value until it is overwritten.
        /// </summary>
        public class CheckOut
        {
            internal string _extensionroomnumber = String.Empty;

            public string ExtensionRoomNumber
            {
                set
                {
                    _extensionroomnumber = value;
                }
            }
            /// <summary>
            /// Convert the internal variables to a single data stream
            /// </summary>
            public bool ObjectToString(ref string sCheckOutString)
            {
                string sRet;

                // Only command word and room are written, so an object whose room was never set
                // still produces CHECKOUT, a separator and the end bytes.
                sRet = "CHECKOUT";
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _extensionroomnumber;
                sRet += GarlaVelStringFormat.ControlBytes.StringEndLine;
                sCheckOutString = sRet;
                return true;

            }
        }

        /// <summary>
        /// Write and parse pair for a room lock with an optional restriction field.
        /// </summary>
        public class Lock
        {
            internal string _extensionroomnumber = String.Empty;
            internal string _restriction = String.Empty;

            public string ExtensionRoomNumber
            {
                get
                {
                    return _extensionroomnumber;
                }
                set
                {
                    _extensionroomnumber = value;
                }
            }
            public string Restriction
            {
                get
                {
                    return _restriction;
                }
                set
                {
                    _restriction = value;
                }
            }
            /// <summary>
            /// Writes one or two fields after the command word: the room always, the restriction
            /// only when it is neither null nor empty.
            /// </summary>
            internal bool ObjectToString(ref string sLockString)
            {
                string sRet;

                sRet = "LOCK";
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _extensionroomnumber;
                
                if (!string.IsNullOrEmpty(_restriction))
                {
                    sRet += GarlaVelStringFormat.Separator.StringSeparator + _restriction;
                }

                sRet += GarlaVelStringFormat.ControlBytes.StringEndLine;
                sLockString = sRet;
                return true;

            }

            internal bool StringToObject(string sLock)
            {
                string[] sSplitInput;
                int i = 0;

                try
                {
                    sLock = sLock.TrimEnd(new char[] { (char)GarlaVelStringFormat.ControlBytes.CharEnd1, (char)GarlaVelStringFormat.ControlBytes.CharEnd2 });
                    // RemoveEmptyEntries drops empty fields before positions are counted, so
                    // fields map by their order among the non-empty ones: command, an empty field,
                    // then R puts R into the room. An empty input, or one made only of separators
                    // and end bytes, yields no element and returns false.
                    sSplitInput = sLock.Split(new string[] { GarlaVelStringFormat.Separator.StringSeparator }, StringSplitOptions.RemoveEmptyEntries);
                    if (sSplitInput.Length == 0)
                    {
                        return false;
                    }

                    // Fields past the second are ignored; a missing restriction field leaves the
                    // earlier restriction in place.
                    for (i = 1; i < sSplitInput.Length; i++)
                    {
                        switch (i)
                        {
                            case 1:
                                _extensionroomnumber = sSplitInput[i];
                                break;
                            case 2:
                                _restriction = sSplitInput[i];
                                break;
                        }
                    }

                }
                catch
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Restriction can be set and parsed, but ObjectToString never writes it.
        /// </summary>
        public class Unlock
        {
            internal string _extensionroomnumber = String.Empty;
            internal string _restriction = String.Empty;

            public string ExtensionRoomNumber
            {
                get
                {
                    return _extensionroomnumber;
                }
                set
                {
                    _extensionroomnumber = value;
                }
            }
            public string Restriction
            {
                get
                {
                    return _restriction;
                }
                set
                {
                    _restriction = value;
                }
            }

            /// <summary>
            /// Only the room follows the command word, and it is written even when empty.
            /// </summary>
            internal bool ObjectToString(ref string sUnLockString)
            {
                string sRet;

                sRet = "UNLOCK";
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _extensionroomnumber;

                sRet += GarlaVelStringFormat.ControlBytes.StringEndLine;
                sUnLockString = sRet;
                return true;

            }

            internal bool StringToObject(string sUnlock)
            {
                string[] sSplitInput;
                int i = 0;

                try
                {
                    sUnlock = sUnlock.TrimEnd(new char[] { (char)GarlaVelStringFormat.ControlBytes.CharEnd1, (char)GarlaVelStringFormat.ControlBytes.CharEnd2 });
                    // Empty fields are dropped here as in Lock, so the room and restriction are
                    // taken from the first and second non-empty fields after the command word.
                    sSplitInput = sUnlock.Split(new string[] { GarlaVelStringFormat.Separator.StringSeparator }, StringSplitOptions.RemoveEmptyEntries);
                    if (sSplitInput.Length == 0)
                    {
                        return false;
                    }

                    for (i = 1; i < sSplitInput.Length; i++)
                    {
                        switch (i)
                        {
                            case 1:
                                _extensionroomnumber = sSplitInput[i];
                                break;
                            case 2:
                                _restriction = sSplitInput[i];
                                break;
                        }
                    }

                }
                catch
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Status values are stored already in protocol string form through the enum converters.
        /// </summary>
        public class RoomEquip
        {

            internal string _extensionroomnumber = String.Empty;
            /// <summary>
            /// Holds the protocol text produced by LockStatus.ConvertEnumToString, or the raw field
            /// text after parsing.
            /// </summary>
            internal string _lockstatus = String.Empty;
            private string _donotdisturb = String.Empty;
            private string _messagelamp = String.Empty;
            /// <summary>
            /// Public, so callers can write protocol text here directly without going through the
            /// RoomStatus converter.
            /// </summary>
            public string _roomstatus = String.Empty;

            public string ExtensionRoomNumber
            {
                set
                {
                    _extensionroomnumber = value;
                }
            }

            /// <summary>
            /// The type is fully qualified because inside this class the bare name LockStatus would
            /// resolve to this property rather than the field type.
            /// </summary>
            public PMSLinkLibrary.GarlaVelFieldTypes.LockStatus.enCode LockStatus
            {
                set
                {
                    _lockstatus = PMSLinkLibrary.GarlaVelFieldTypes.LockStatus.ConvertEnumToString(value);
                }
            }

            /// <summary>
            /// The getter converts the stored text back on every read; before any set or parse it
            /// converts an empty string.
            /// </summary>
            public BooleanStatus.enCode DoNotDisturb
            {
                get
                {
                    return BooleanStatus.ConvertStringToEnum(_donotdisturb);
                }
                set
                {
                    _donotdisturb = BooleanStatus.ConvertEnumToString(value);
                }
            }
            
            public BooleanStatus.enCode MessageLamp
            {
                get
                {
                    return BooleanStatus.ConvertStringToEnum(_messagelamp);
                }
                set
                {
                    _messagelamp = BooleanStatus.ConvertEnumToString(value);
                }
            }

            /// <summary>
            /// Fully qualified for the same reason as LockStatus: the bare name here would resolve
            /// to this property, and within GarlaVelClass also to the nested RoomStatus class.
            /// </summary>
            public PMSLinkLibrary.GarlaVelFieldTypes.RoomStatus.enCode RoomStatus
            {
                set
                {
                    _roomstatus = PMSLinkLibrary.GarlaVelFieldTypes.RoomStatus.ConvertEnumToString(value);
                }
            }


            /// <summary>
            /// All five fields are written every time, empty ones included, so the field count
            /// after the command word is fixed at five and matches the positions StringToObject
            /// reads.
            /// </summary>
            public bool ObjectToString(ref string sRoomEquipString)
            {
                string sRet;

                sRet = "ROOMEQUIP";
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _extensionroomnumber;
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _lockstatus;
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _donotdisturb;
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _messagelamp;
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _roomstatus;
                sRet += GarlaVelStringFormat.ControlBytes.StringEndLine;
                sRoomEquipString = sRet;

                return true;
            }
            internal bool StringToObject(string sRoomEquipString)
            {
                string[] sSplitInput;
                int i = 0;

                try
                {
                    sRoomEquipString = sRoomEquipString.TrimEnd(new char[] { (char)GarlaVelStringFormat.ControlBytes.CharEnd1, (char)GarlaVelStringFormat.ControlBytes.CharEnd2 });
                    // Uses StringSplitOptions.None, as the check-in, guest change and wake-up
                    // parsers do, so empty fields keep their positions and map to the right
                    // members. The Length == 0 check below can never be true, since Split always
                    // returns at least one element.
                    sSplitInput = sRoomEquipString.Split(new string[] { GarlaVelStringFormat.Separator.StringSeparator }, StringSplitOptions.None);
                    if (sSplitInput.Length == 0)
                    {
                        return false;
                    }

                    // Field text is stored as received, without passing through the enum
                    // converters; fields past the fifth are ignored and missing ones keep their
                    // earlier values.
                    for (i = 1; i < sSplitInput.Length; i++)
                    {
                        switch (i)
                        {
                            case 1:
                                _extensionroomnumber = sSplitInput[i];
                                break;
                            case 2:
                                _lockstatus = sSplitInput[i];
                                break;
                            case 3:
                                _donotdisturb = sSplitInput[i];
                                break;
                            case 4:
                                _messagelamp = sSplitInput[i];
                                break;
                            case 5:
                                _roomstatus = sSplitInput[i];
                                break;
                        }
                    }

                }
                catch
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Same layout as CheckIn, with the same empty name slot before a language.
        /// </summary>
        public class GuestChange
        {

            internal string _extensionroomnumber = String.Empty;
            internal string _guestname = String.Empty;
            internal string _guestlanguage = String.Empty;

            public string ExtensionRoomNumber
            {
                get
                {
                    return _extensionroomnumber;
                }

                set
                {
                    _extensionroomnumber = value;
                }
            }

            public string GuestName
            {
                get
                {
                    return _guestname;
                }
                set
                {
                    _guestname = value;
                }
            }

            public string GuestLanguage
            {
                get
                {
                    return _guestlanguage;
                }
                set
                {
                    _guestlanguage = value;
                }
            }



            public bool ObjectToString(ref string sGuestChangeString)
            {
                string sRet;

                // Fields are built by the same rules as CheckIn, only the command word differs.
                sRet = "GUESTCHANGE";
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _extensionroomnumber;

                if (!string.IsNullOrEmpty(_guestname) || !string.IsNullOrEmpty(_guestlanguage))
                {
                    sRet += GarlaVelStringFormat.Separator.StringSeparator + _guestname;
                }
                if (!string.IsNullOrEmpty(_guestlanguage))
                {
                    sRet += GarlaVelStringFormat.Separator.StringSeparator + _guestlanguage;
                }

                sRet += GarlaVelStringFormat.ControlBytes.StringEndLine;
                sGuestChangeString = sRet;
                return true;

            }

            internal bool StringToObject(string sGuestChangeString)
            {
                string[] sSplitInput;
                int i = 0;

                try
                {
                    sGuestChangeString = sGuestChangeString.TrimEnd(new char[] { (char)GarlaVelStringFormat.ControlBytes.CharEnd1, (char)GarlaVelStringFormat.ControlBytes.CharEnd2 });
                    sSplitInput = sGuestChangeString.Split(new string[] { GarlaVelStringFormat.Separator.StringSeparator }, StringSplitOptions.None);
                    if (sSplitInput.Length == 0)
                    {
                        return false;
                    }

                    // Parsing follows CheckIn: field 0 skipped, positions kept, fields past the
                    // third ignored and missing ones left unchanged.
                    for (i = 1; i < sSplitInput.Length; i++)
                    {
                        switch (i)
                        {
                            case 1:
                                _extensionroomnumber = sSplitInput[i];
                                break;
                            case 2:
                                _guestname = sSplitInput[i];
                                break;
                            case 3:
                                _guestlanguage = sSplitInput[i];
                                break;
                        }
                    }

                }
                catch
                {
                    return false;
                }

                return true;
            }

        }

        /// <summary>
        /// Wake-up request with room, date, time and an optional fourth field that is written only
        /// when set.
        /// </summary>
        public class SetWakeUp
        {

            internal string _extensionroomnumber = String.Empty;
            internal string _datestring = String.Empty;
            internal string _timestring = String.Empty;
            /// <summary>
            /// Optional fourth field, written only when non-empty and read from field 4 when
            /// present.
            /// </summary>
            internal string _ext = String.Empty;


            public string ExtensionRoomNumber
            {
                get
                {
                    return _extensionroomnumber;
                }
                set
                {
                    _extensionroomnumber = value;
                }
            }

            public DateTime Date
            {
                get
                {
                    // A new DateTime equals DateTime.MinValue, which is what callers get while no
                    // date has been stored.
                    DateTime oRet = new DateTime();

                    if (String.IsNullOrEmpty(_datestring))
                        return oRet;

                    // Parsed with the invariant culture, as the setter formats it. On a parse
                    // failure the result is DateTime.MinValue.
                    DateTime.TryParseExact(_datestring, GARLAVEL_DATEFORMAT, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out oRet);

                    return oRet;
                }
                set
                {
                    // Keeps only the date part; the invariant culture gives the same Gregorian
                    // digits whatever the thread culture is.
                    _datestring = value.ToString(GARLAVEL_DATEFORMAT, CultureInfo.InvariantCulture);
                }
            }

            public DateTime Time
            {
                get
                {
                    // As with Date, an unset time comes back as DateTime.MinValue.
                    DateTime oRet = new DateTime();

                    if (String.IsNullOrEmpty(_timestring))
                        return oRet;

                    // On a parse failure oRet is DateTime.MinValue; unlike WakeUpRes, the date
                    // part of a parsed time is not reset here.
                    DateTime.TryParseExact(_timestring, GARLAVEL_TIMEFORMAT, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out oRet);

                    return oRet;
                }
                set
                {
                    // Stores hours and minutes only, so 07:30:45 becomes 07:30 and reads back as
                    // 07:30:00.
                    _timestring = value.ToString(GARLAVEL_TIMEFORMAT, CultureInfo.InvariantCulture);
                }
            }

            internal String Ext
            {
                get
                {
                    return _ext;
                }
                set
                {
                    _ext = value;
                }
            }



            /// <summary>
            /// Room, date and time are always written, so an object with no date or time gives two
            /// empty fields; the fourth field is added only when it has text.
            /// </summary>
            internal bool ObjectToString(ref string sSetWakeUpString)
            {
                string sRet;

                sRet = "SETWAKEUP";
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _extensionroomnumber;
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _datestring;
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _timestring;
                if (!string.IsNullOrEmpty(_ext))
                {
                    sRet += GarlaVelStringFormat.Separator.StringSeparator + _ext;
                }

                sRet += GarlaVelStringFormat.ControlBytes.StringEndLine;
                sSetWakeUpString = sRet;
                return true;

            }

            internal bool StringToObject(string sSetWakeUp)
            {
                string[] sSplitInput;
                int i = 0;
                DateTime oDate, oTime;

                try
                {
                    sSetWakeUp = sSetWakeUp.TrimEnd(new char[] { (char)GarlaVelStringFormat.ControlBytes.CharEnd1, (char)GarlaVelStringFormat.ControlBytes.CharEnd2 });
                    // None keeps empty fields so date, time and the fourth field stay in their
                    // positions.
                    sSplitInput = sSetWakeUp.Split(new string[] { GarlaVelStringFormat.Separator.StringSeparator }, StringSplitOptions.None);
                    if (sSplitInput.Length == 0)
                    {
                        return false;
                    }

                    for (i = 1; i < sSplitInput.Length; i++)
                    {
                        switch (i)
                        {
                            case 1:
                                _extensionroomnumber = sSplitInput[i];
                                break;
                            case 2:
                                // The parsed value goes through the Date setter, which formats it
                                // again. A field that does not parse, including an empty one,
                                // leaves oDate as DateTime.MinValue, so the stored date becomes
                                // the formatted MinValue date and not an empty string.
                                DateTime.TryParseExact(sSplitInput[i], GARLAVEL_DATEFORMAT, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out oDate);
                                Date = oDate;
                                break;
                            case 3:
                                // Same rule for the time: text that does not match HH:mm stores
                                // 00:00, and a parsed time loses nothing since the format has no
                                // seconds.
                                DateTime.TryParseExact(sSplitInput[i], GARLAVEL_TIMEFORMAT, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out oTime);
                                Time = oTime;
                                break;
                            case 4:
                                // Stored as received, with no format check.
                                Ext = sSplitInput[i];
                                break;
                        }
                    }

                }
                catch
                {
                    return false;
                }

                return true;
            }

        }

        /// <summary>
        /// Same room, date and time handling as SetWakeUp, without the optional fourth field.
        /// </summary>
        public class DelWakeUp
        {

            internal string _extensionroomnumber = String.Empty;
            internal string _datestring = String.Empty;
            internal string _timestring = String.Empty;


            public string ExtensionRoomNumber
            {
                get
                {
                    return _extensionroomnumber;
                }
                set
                {
                    _extensionroomnumber = value;
                }
            }

            public DateTime Date
            {
                get
                {
                    // DateTime.MinValue is returned while no date is stored; a failed parse leaves
                    // the same value.
                    DateTime oRet = new DateTime();

                    if (String.IsNullOrEmpty(_datestring))
                        return oRet;

                    DateTime.TryParseExact(_datestring, GARLAVEL_DATEFORMAT, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out oRet);

                    return oRet;
                }
                set
                {
                    _datestring = value.ToString(GARLAVEL_DATEFORMAT, CultureInfo.InvariantCulture);
                }
            }

            public DateTime Time
            {
                get
                {
                    // DateTime.MinValue is returned while no time is stored; a failed parse leaves
                    // the same value.
                    DateTime oRet = new DateTime();

                    if (String.IsNullOrEmpty(_timestring))
                        return oRet;

                    DateTime.TryParseExact(_timestring, GARLAVEL_TIMEFORMAT, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out oRet);

                    return oRet;
                }
                set
                {
                    _timestring = value.ToString(GARLAVEL_TIMEFORMAT, CultureInfo.InvariantCulture);
                }
            }


            /// <summary>
            /// Always writes exactly three fields after the command word, empty ones included.
            /// </summary>
            internal bool ObjectToString(ref string sDelWakeUpString)
            {
                string sRet;

                sRet = "DELWAKEUP";
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _extensionroomnumber;
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _datestring;
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _timestring;


                sRet += GarlaVelStringFormat.ControlBytes.StringEndLine;
                sDelWakeUpString = sRet;
                return true;

            }

            internal bool StringToObject(string sDelWakeUp)
            {
                string[] sSplitInput;
                int i = 0;
                DateTime oDate, oTime;

                try
                {
                    sDelWakeUp = sDelWakeUp.TrimEnd(new char[] { (char)GarlaVelStringFormat.ControlBytes.CharEnd1, (char)GarlaVelStringFormat.ControlBytes.CharEnd2 });
                    sSplitInput = sDelWakeUp.Split(new string[] { GarlaVelStringFormat.Separator.StringSeparator }, StringSplitOptions.None);
                    if (sSplitInput.Length == 0)
                    {
                        return false;
                    }

                    for (i = 1; i < sSplitInput.Length; i++)
                    {
                        switch (i)
                        {
                            case 1:
                                _extensionroomnumber = sSplitInput[i];
                                break;
                            case 2:
                                // A date that does not parse is stored as the formatted MinValue
                                // date, as in SetWakeUp.
                                DateTime.TryParseExact(sSplitInput[i], GARLAVEL_DATEFORMAT, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out oDate);
                                Date = oDate;
                                break;
                            case 3:
                                // A time that does not parse is stored as 00:00.
                                DateTime.TryParseExact(sSplitInput[i], GARLAVEL_TIMEFORMAT, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out oTime);
                                Time = oTime;
                                break;
                        }
                    }

                }
                catch
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Every member is static, so there is one room number for the whole process: a value set
        /// anywhere is used by every later ObjectToString call until it is set again.
        /// </summary>
        public class RoomStatus
        {
            internal static string _extensionroomnumber = String.Empty;

            public static string ExtensionRoomNumber
            {
                set
                {
                    _extensionroomnumber = value;
                }
            }

            /// <summary>
            /// Writes the command word and the shared room; an unset room still gives the separator
            /// and an empty field.
            /// </summary>
            internal static bool ObjectToString(ref string RoomStatusString)
            {
                string sRet;

                sRet = "ROOMSTATUS";
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _extensionroomnumber;
                sRet += GarlaVelStringFormat.ControlBytes.StringEndLine;
                RoomStatusString = sRet;
                return true;

            }
        }

        /// <summary>
        /// Wake-up result with room, date, time, a result text and an error code that is written
        /// only for results other than OK.
        /// </summary>
        public class WakeUpRes
        {
            internal string _extensionroomnumber = String.Empty;
            internal string _datestring = String.Empty;
            internal string _timestring = String.Empty;
            internal string _result = String.Empty;
            /// <summary>
            /// Empty until set or parsed; written only when the result is not exactly OK.
            /// </summary>
            internal string _errorcode = String.Empty;

            public string ErrorCode
            {
                get
                {
                    return _errorcode;
                }
                set
                {
                    _errorcode = value;
                }
            }

            public string Result
            {
                get
                {
                    return _result;
                }
                set
                {
                    _result = value;
                }
            }

            public string ExtensionRoomNumber
            {
                get
                {
                    return _extensionroomnumber;
                }
                set
                {
                    _extensionroomnumber = value;
                }
            }

            public DateTime Date
            {
                get
                {
                    // DateTime.MinValue is returned while no date is stored or when the stored
                    // text does not parse.
                    DateTime oRet = new DateTime();

                    if (String.IsNullOrEmpty(_datestring))
                        return oRet;

                    DateTime.TryParseExact(_datestring, GARLAVEL_DATEFORMAT, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out oRet);

                    return oRet;
                }
                set
                {
                    _datestring = value.ToString(GARLAVEL_DATEFORMAT, CultureInfo.InvariantCulture);
                }
            }

            public DateTime Time
            {
                get
                {
                    DateTime oRet = new DateTime();

                    if (String.IsNullOrEmpty(_timestring))
                        return oRet;

                    DateTime.TryParseExact(_timestring, GARLAVEL_TIMEFORMAT, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out oRet);

                    // The value is rebuilt on the first day of year 1 with zero seconds, so only
                    // hour and minute carry over: stored 07:30 reads back as 07:30:00 on that day,
                    // and a failed parse reads back as 00:00.
                    return new DateTime(1, 1, 1, oRet.Hour, oRet.Minute, 0);
                }
                set
                {
                    _timestring = value.ToString(GARLAVEL_TIMEFORMAT, CultureInfo.InvariantCulture);
                }
            }

            /// <summary>
            /// Compares the upper-cased result, so ok, Ok and OK all count; an unset result gives
            /// false.
            /// </summary>
            internal bool IsResultOk()
            {
                return (_result.ToUpper() == "OK");
            }

            public bool ObjectToString(ref string sSetWakeUpString)
            {
                string sRet;

                // Field order is room, date, time, result, then the error code when it is written.
                sRet = "WAKEUPRES";
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _extensionroomnumber;
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _datestring;
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _timestring;
                sRet += GarlaVelStringFormat.Separator.StringSeparator + _result;
                // The comparison here is exact and case-sensitive: result OK gives four fields
                // after the command word, any other text gives five, even when the error code is
                // empty.
                if (_result != "OK")
                {
                    sRet += GarlaVelStringFormat.Separator.StringSeparator + _errorcode;
                }

                sRet += GarlaVelStringFormat.ControlBytes.StringEndLine;
                sSetWakeUpString = sRet;
                return true;

            }

            internal bool StringToObject(string sWakeUpRes)
            {
                string[] sSplitInput;
                int i = 0;
                DateTime oDate, oTime;

                try
                {
                    sWakeUpRes = sWakeUpRes.TrimEnd(new char[] { (char)GarlaVelStringFormat.ControlBytes.CharEnd1, (char)GarlaVelStringFormat.ControlBytes.CharEnd2 });
                    // RemoveEmptyEntries drops empty fields before positions are counted, so each
                    // value is read by its order among the non-empty fields; an input with only
                    // the command word leaves everything unchanged and still returns true.
                    sSplitInput = sWakeUpRes.Split(new string[] { GarlaVelStringFormat.Separator.StringSeparator }, StringSplitOptions.RemoveEmptyEntries);
                    if (sSplitInput.Length == 0)
                    {
                        return false;
                    }

                    for (i = 1; i < sSplitInput.Length; i++)
                    {
                        switch (i)
                        {
                            case 1:
                                _extensionroomnumber = sSplitInput[i];
                                break;
                            case 2:
                                // A date that does not parse is stored as the formatted MinValue
                                // date.
                                DateTime.TryParseExact(sSplitInput[i], GARLAVEL_DATEFORMAT, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out oDate);
                                Date = oDate;
                                break;
                            case 3:
                                // A time that does not parse is stored as 00:00 through the Time
                                // setter.
                                DateTime.TryParseExact(sSplitInput[i], GARLAVEL_TIMEFORMAT, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out oTime);
                                Time = oTime;
                                break;
                            case 4:
                                // Result and error code are stored as received, without case
                                // change.
                                _result = sSplitInput[i];
                                break;
                            case 5:
                                _errorcode = sSplitInput[i];
                                break;

                        }
                    }

                }
                catch
                {
                    return false;
                }

                return true;
            }


        }

        /// <summary>
        /// Outgoing call record, filled through internal fields by other code in this assembly and
        /// only written, never parsed.
        /// </summary>
        public class CallRecord
        {
            internal string _sDirection = String.Empty;
            internal string _sExtension = String.Empty;
            internal string _sDialedDigits = String.Empty;
            internal string _sTotalCost = String.Empty;
            internal string _sDestination = String.Empty;
            internal string _sSite = String.Empty;
            internal string _sLine = String.Empty;
            internal string _sCallResult = String.Empty;

            /// <summary>
            /// These DateTime fields are used only through their formatted parts: the date of
            /// _oDate, the time of _oTime, and the clock form of ring time and duration; fields
            /// never set format as DateTime.MinValue, for example a duration of 00:00:00.
            /// </summary>
            internal DateTime _oRingTime;
            internal DateTime _oDate;
            internal DateTime _oTime;
            internal DateTime _oCallDuration;
            /// <summary>
            /// Written with long.ToString; zero when never set.
            /// </summary>
            internal long _lCallPulses;
            /// <summary>
            /// Only the value 1 is written as Yes; zero, the default, and every other value give
            /// No.
            /// </summary>
            internal int _iIsTransfer;

            /// <summary>
            /// Writes thirteen fields after the command word, since date and time of day share one
            /// field.
            /// </summary>
            public bool ObjectToString(ref string sCallRecordString)
            {
                string sRet;

                sRet = "CALLRECORD";
                // The direction is upper-cased, so in and IN produce the same field.
                sRet += GarlaVelStringFormat.Separator.StringSeparator + this._sDirection.ToUpper();
                sRet += GarlaVelStringFormat.Separator.StringSeparator + this._sExtension;
                sRet += GarlaVelStringFormat.Separator.StringSeparator + this._oDate.ToString(GARLAVEL_DATEFORMAT, CultureInfo.InvariantCulture);
                // Joined to the date with a space inside the same field, giving a value in the
                // form yyyy-MM-dd HH:mm:ss.
                sRet += " " + this._oTime.ToString(GARLAVEL_CALLTIMEFORMAT, CultureInfo.InvariantCulture);
                sRet += GarlaVelStringFormat.Separator.StringSeparator + this._sDialedDigits;
                // The duration is written as a clock time, hours, minutes and seconds.
                sRet += GarlaVelStringFormat.Separator.StringSeparator + this._oCallDuration.ToString(GARLAVEL_CALLTIMEFORMAT, CultureInfo.InvariantCulture);
                // The cost text is normalised to a dot and exactly four decimals before it is
                // written.
                sRet += GarlaVelStringFormat.Separator.StringSeparator + GetFormattedCallCost(this._sTotalCost);
                sRet += GarlaVelStringFormat.Separator.StringSeparator + GetFormattedDestinationType(this._sDestination);
                // Minutes and seconds only, by the format above, so any hours in the ring time are
                // not written.
                sRet += GarlaVelStringFormat.Separator.StringSeparator + this._oRingTime.ToString(GARLAVEL_DURATIONRINGTIMEFORMAT, CultureInfo.InvariantCulture);
                sRet += GarlaVelStringFormat.Separator.StringSeparator + this._sSite;
                sRet += GarlaVelStringFormat.Separator.StringSeparator + this._sLine;
                sRet += GarlaVelStringFormat.Separator.StringSeparator + GetFormattedCallResult(this._sCallResult);
                sRet += GarlaVelStringFormat.Separator.StringSeparator + this._lCallPulses.ToString();
                sRet += GarlaVelStringFormat.Separator.StringSeparator + GetFormattedTransferStatus(this._iIsTransfer);
                sRet += GarlaVelStringFormat.ControlBytes.StringEndLine;
                sCallRecordString = sRet;

                return true;

            }

            /// <summary>
            /// Matches exact, case-sensitive names, two spellings for each code; any other text,
            /// including null or an empty string, falls to the default and gives Q.
            /// </summary>
            private string GetFormattedDestinationType(string Destination)
            {
                // Destination types:

                // Valid Values:
                // I - Inter City
                // F - Inter National
                // C - Cellular
                // M - Mobile
                // N - National
                // L - Local
                // Q - Other

                string ret = "Other";

                switch (Destination)
                {
                    case "Internazionali":
                    case "International":
                        ret = "F";
                        break;
                    case "Nazionali":
                    case "National":
                        ret = "N";
                        break;
                    case "Locali":
                    case "Local":
                        ret = "L";
                        break;
                    case "Mobile":
                    case "Cellulari":
                        ret = "C";
                        break;
                    case "Other":
                    default:
                        ret = "Q";
                        break;
                }

                return ret.ToUpper();
            }

            /// <summary>
            /// Only the exact text 1 maps to A; every other value, empty included, maps to U.
            /// </summary>
            private string GetFormattedCallResult(string CallResult)
            {
                if (CallResult == "1")
                {
                    return "A";
                }
                else
                {
                    return "U";
                }
            }

            private string GetFormattedTransferStatus(int Transfer)
            {
                if (Transfer == 1)
                {
                    return "Yes";
                }
                else
                {
                    return "No";
                }
            }

            /// <summary>
            /// Turns a cost text into dot-decimal form with exactly four decimals, cutting extra
            /// digits rather than rounding. Traces: empty gives 0.0000, 12 gives 12.0000, .5 gives
            /// 0.5000, 3,14159 gives 3.1415.
            /// </summary>
            private string GetFormattedCallCost(string CallCost)
            {
                if (CallCost.Length == 0)
                {
                    return "0.0000";
                }

                // A leading separator gets a zero in front, so ,25 continues as 0,25 and ends as
                // 0.2500.
                if (CallCost.StartsWith(".") || CallCost.StartsWith(","))
                {
                    CallCost = "0" + CallCost;
                }

                // With no separator at all the text is treated as a whole number, and four zero
                // decimals are appended.
                if ((CallCost.IndexOf(',') == -1) && (CallCost.IndexOf('.') == -1))
                {
                    return CallCost + ".0000";
                }

                // A comma becomes a dot first, so IndexOf finds the decimal point for both
                // separators.
                CallCost = CallCost.Replace(',', '.');
                int iDecimalSeparatorIndex = CallCost.IndexOf('.');
                // Counts the digits after the point: for 3.14159 the point is at index 1 and the
                // length is 7, giving 7 - 1 - 1 = 5.
                int iNumberLenght = CallCost.Length - iDecimalSeparatorIndex - 1;

                if (iNumberLenght > 4)
                {
                    // Keeps the point and four digits after it: with the point at index 1 the
                    // substring has length 6, so 0.99999 becomes 0.9999.
                    return CallCost.Substring(0, iDecimalSeparatorIndex + 5);
                }

                // Pads with zeros up to four decimals: 0.5 has one decimal and gets three zeros,
                // and 7. has none and gets four, giving 7.0000.
                for (int i = iNumberLenght; i < 4; i++)
                {
                    CallCost += "0";
                }

                return CallCost;
            }


        }
    }
}
