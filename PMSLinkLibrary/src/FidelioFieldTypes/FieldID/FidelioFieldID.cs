/*
 * Two-character field identifiers for Fidelio records, grouped into one constant class per record
 * kind. Many codes recur across classes, such as "DA" for date, "TI" for time and "RN" for room
 * number. A code's meaning can still differ by class: "A0" is UserDefinable0 in Guest and
 * KeyServices but EFTTimeout in Link. Callers therefore need the class that matches the record
 * being built or read. The values are const, so they are copied into compiled callers, and
 * changing one means rebuilding every assembly that uses it.
 */
using System;

namespace PMSLinkLibrary.FidelioFieldTypes.FieldID
{
    /// <summary>
    /// Codes shared by several record kinds; the same strings reappear in the specific classes
    /// below, such as "RN" in Guest, Locator, RoomData and Wakeup.
    /// </summary>
    public class CommonFieldID
    {
        public const string Date = "DA";
        public const string Time = "TI";
        public const string RequestType = "RT";
        /// <summary>
        /// "G#" is ReservationNumber in every class that declares it.
        /// </summary>
        public const string ReservationNumber = "G#";
        public const string RoomNumber = "RN";
        /// <summary>
        /// UserDefinable0 to UserDefinable9 map to "A0" through "A9" in order, as in Guest and
        /// KeyServices.
        /// </summary>
        public const string UserDefinable0 = "A0";
        public const string UserDefinable1 = "A1";
        public const string UserDefinable2 = "A2";
        public const string UserDefinable3 = "A3";
        public const string UserDefinable4 = "A4";
        public const string UserDefinable5 = "A5";
        public const string UserDefinable6 = "A6";
        public const string UserDefinable7 = "A7";
        public const string UserDefinable8 = "A8";
        public const string UserDefinable9 = "A9";
        public const string GuestArrivalDate = "GA";
        public const string GuestDepartureDate = "GD";
        public const string GuestFirstName = "GF";
        public const string GuestGroupNumber = "GG";
        public const string GuestLanguage = "GL";
        public const string GuestName = "GN";
        public const string GuestTitle = "GT";
        public const string GuestVIPStatus = "GV";
        public const string MinibarRights = "MR";
        public const string NoPostStatus = "NP";
        public const string TVRights = "TV";
        public const string VideoRights = "VR";
        public const string WorkstationID = "WS";
        public const string ClearText = "CT";
        public const string CheckNumber = "C#";
        public const string UserID = "ID";
        /// <summary>
        /// Same code as PointofSale.PostingSequenceNumber.
        /// </summary>
        public const string PostingSequenceNumber = "P#";
        public const string SalesOutlet = "SO";
    };

    /// <summary>
    /// Link-record fields; "A0" to "A3" here carry a timeout and version numbers rather than
    /// user-definable values.
    /// </summary>
    public class Link
    {
        public const string Date = "DA";
        public const string InterfaceFamily = "IF";
        public const string Time = "TI";
        public const string Version = "V#";
        public const string RequestType = "RT";
        public const string MaximumRecordLength = "RL";
        public const string FieldList = "FL";
        public const string RecordIndicator = "RI";
        public const string EFTTimeout = "A0";
        public const string PMSVersionNumber = "A1";
        public const string IFCDriverVersion = "A2";
        public const string IFCVersionNumber = "A3";
        public const string RoomPaymentmethods = "RP";
    };

    /// <summary>
    /// Database and NightAuditStart declare only the date and time codes.
    /// </summary>
    public class Database
    {
        public const string Date = "DA";
        public const string Time = "TI";
    };

    public class NightAuditStart
    {
        public const string Date = "DA";
        public const string Time = "TI";
    };

    /// <summary>
    /// Adds ShareFlag "GS", SwapFlag "SF" and OldRoomNumber "RO", which CommonFieldID lacks, and
    /// has none of its posting codes such as "P#", "C#" or "SO".
    /// </summary>
    public class Guest
    {
        public const string ReservationNumber = "G#";
        public const string RoomNumber = "RN";
        public const string ShareFlag = "GS";
        public const string UserDefinable0 = "A0";
        public const string UserDefinable1 = "A1";
        public const string UserDefinable2 = "A2";
        public const string UserDefinable3 = "A3";
        public const string UserDefinable4 = "A4";
        public const string UserDefinable5 = "A5";
        public const string UserDefinable6 = "A6";
        public const string UserDefinable7 = "A7";
        public const string UserDefinable8 = "A8";
        public const string UserDefinable9 = "A9";
        public const string Date = "DA";
        /// <summary>
        /// The guest prefix is dropped from these names: ArrivalDate is "GA", the same code as
        /// CommonFieldID.GuestArrivalDate.
        /// </summary>
        public const string ArrivalDate = "GA";
        public const string DepartureDate = "GD";
        public const string FirstName = "GF";
        public const string GroupNumber = "GG";
        public const string Language = "GL";
        public const string Name = "GN";
        public const string Title = "GT";
        public const string VIPStatus = "GV";
        public const string MinibarRights = "MR";
        public const string NoPostStatus = "NP";
        public const string SwapFlag = "SF";
        public const string Time = "TI";
        public const string TVRights = "TV";
        public const string VideoRights = "VR";
        public const string WorkstationID = "WS";
        public const string OldRoomNumber = "RO";
    };

    /// <summary>
    /// Combines message codes "MI" and "MT" with item codes "BD", "BI", "DC", "F#" and "FD" and
    /// BalanceAmount "BA".
    /// </summary>
    public class ExtGuest
    {
        public const string ReservationNumber = "G#";
        public const string MessageID = "MI";
        public const string MessageText = "MT";
        public const string RoomNumber = "RN";
        public const string Date = "DA";
        public const string Time = "TI";
        public const string ItemDescription = "BD";
        public const string ItemAmount = "BI";
        public const string DepartmentCode = "DC";
        public const string WindowFolioNumber = "F#";
        public const string ItemDisplayFlag = "FD";
        public const string BalanceAmount = "BA";
        /// <summary>
        /// "AS" also appears in Locator, Wakeup, PointofSale and KeyServices, but not in Guest or
        /// RoomData.
        /// </summary>
        public const string AnswerStatus = "AS";
        public const string ClearText = "CT";
    };

    public class Locator
    {
        public const string ClearText = "CT";
        public const string ReservationNumber = "G#";
        public const string ExpiryTime = "LT";
        public const string RoomNumber = "RN";
        public const string Time = "TI";
        public const string Date = "DA";
        public const string AnswerStatus = "AS";
    };

    /// <summary>
    /// Room state codes; "MR" and "TV" are the same strings as Guest's MinibarRights and TVRights.
    /// </summary>
    public class RoomData
    {
        public const string RoomNumber = "RN";
        public const string EquipmentStatus = "RE";
        public const string ClassOfService = "CS";
        public const string ClearText = "CT";
        public const string DoNotDisturb = "DN";
        public const string ReservationNumber = "G#";
        public const string MessageLightStatus = "ML";
        public const string MinibarRights = "MR";
        public const string PrinterPort = "PP";
        public const string NumberOfPersons = "PU";
        public const string Status = "RS";
        public const string TVRights = "TV";
        public const string VoiceMail = "VM";
    };

    /// <summary>
    /// Only room, time, date and answer status.
    /// </summary>
    public class Wakeup
    {
        public const string RoomNumber = "RN";
        public const string Time = "TI";
        public const string Date = "DA";
        public const string AnswerStatus = "AS";
    };

    /// <summary>
    /// The largest set, holding posting, guest and inquiry codes; the discount, subtotal and tax
    /// series each run 1 to 9, and TableNumber "T#" is separate from the tax codes "T1" to "T9".
    /// </summary>
    public class PointofSale
    {
        public const string Date = "DA";
        public const string DialedDigits = "DD";
        public const string Duration = "DU";
        public const string MinibarArticle = "MA";
        public const string NumberOfArticles = "M#";
        public const string MeterOrTaxPulse = "MP";
        public const string PostingType = "PT";
        public const string RoomNumber = "RN";
        public const string SalesOutlet = "SO";
        public const string TotalPostingAmount = "TA";
        public const string Time = "TI";
        public const string CheckNumber = "C#";
        public const string CreditLimitOverrideFlag = "CO";
        public const string ClearText = "CT";
        public const string Covers = "CV";
        public const string Discount1 = "D1";
        public const string Discount2 = "D2";
        public const string Discount3 = "D3";
        public const string Discount4 = "D4";
        public const string Discount5 = "D5";
        public const string Discount6 = "D6";
        public const string Discount7 = "D7";
        public const string Discount8 = "D8";
        public const string Discount9 = "D9";
        public const string UserID = "ID";
        public const string PostingSequenceNumber = "P#";
        public const string PostingCallType = "PC";
        public const string PaymentMethod = "PM";
        public const string PostingRoute = "PX";
        public const string SubTotal1 = "S1";
        public const string SubTotal2 = "S2";
        public const string SubTotal3 = "S3";
        public const string SubTotal4 = "S4";
        public const string SubTotal5 = "S5";
        public const string SubTotal6 = "S6";
        public const string SubTotal7 = "S7";
        public const string SubTotal8 = "S8";
        public const string SubTotal9 = "S9";
        public const string ServiceCharge = "SC";
        public const string ServingTime = "ST";
        public const string TableNumber = "T#";
        public const string Tax1 = "T1";
        public const string Tax2 = "T2";
        public const string Tax3 = "T3";
        public const string Tax4 = "T4";
        public const string Tax5 = "T5";
        public const string Tax6 = "T6";
        public const string Tax7 = "T7";
        public const string Tax8 = "T8";
        public const string Tax9 = "T9";
        public const string Tip = "TP";
        public const string WorkstationID = "WS";
        public const string CrossReferenceData = "X1";
        public const string ReservationNumber = "G#";
        public const string Name = "GN";
        public const string PostingInquiry = "PI";
        /// <summary>
        /// Shared with KeyServices.FidelioStandardTrack2; Track3Data "$3" appears only in
        /// KeyServices.
        /// </summary>
        public const string FidelioStandardTrack2 = "$2";
        public const string MaximumGuests = "MX";
        public const string BalanceAmount = "BA";
        public const string CreditLimit = "CL";
        /// <summary>
        /// "G+" appears in no other class.
        /// </summary>
        public const string ProfileNumber = "G+";
        public const string ArrivalDate = "GA";
        public const string DepartureDate = "GD";
        public const string FirstName = "GF";
        /// <summary>
        /// "GG" is named Number here, GroupNumber in Guest and KeyServices, and GuestGroupNumber in
        /// CommonFieldID.
        /// </summary>
        public const string Number = "GG";
        public const string Language = "GL";
        public const string Title = "GT";
        public const string VIPStatus = "GV";
        public const string NoPostStatus = "NP";
        public const string AnswerStatus = "AS";
    };

    /// <summary>
    /// Key request codes; "K#", "KC", "KT", "KO", "DT" and "SI" appear only here.
    /// </summary>
    public class KeyServices
    {
        public const string KeyCount = "K#";
        public const string KeyCoder = "KC";
        public const string KeyType = "KT";
        public const string RoomNumber = "RN";
        public const string WorkstationID = "WS";
        public const string FidelioStandardTrack2 = "$2";
        public const string UserDefinable0 = "A0";
        public const string UserDefinable1 = "A1";
        public const string UserDefinable2 = "A2";
        public const string UserDefinable3 = "A3";
        public const string UserDefinable4 = "A4";
        public const string UserDefinable5 = "A5";
        public const string UserDefinable6 = "A6";
        public const string UserDefinable7 = "A7";
        public const string UserDefinable8 = "A8";
        public const string UserDefinable9 = "A9";
        public const string Date = "DA";
        public const string DepartureType = "DT";
        public const string ReservationNumber = "G#";
        public const string ArrivalDate = "GA";
        public const string DepartureDate = "GD";
        public const string GroupNumber = "GG";
        public const string KeyOption = "KO";
        /// <summary>
        /// "RT" is also declared in CommonFieldID and Link.
        /// </summary>
        public const string RequestType = "RT";
        public const string SuiteInfo = "SI";
        public const string Time = "TI";
        public const string AnswerStatus = "AS";
        public const string Track3Data = "$3";
        public const string ClearText = "CT";
    }
}
