using System;
using System.Net.Sockets;
using System.Threading;
using PMSLinkLibrary.FidelioFieldTypes;
using PMSLinkLibrary.GarlaVelFieldTypes;
using ZenvilixLibrary;

namespace PMSLinkLibrary
{
    /// <summary>
    /// Enum that represents the different types of History Room
    /// </summary>
    public enum enHistoryRoomOperation
    {
        Undefined,
        CheckIn,
        CheckOut,
        Lock,
        Unlock,
        WakeUp_Insert,
        WakeUp_Remove,
        GuestChange
    };

    /// <summary>
    /// Enum that represents the various Pms Interfaces
    /// </summary>
    internal enum enInterfaceProtocol
    {
        Fidelio,
        GarlaVel,
        BluesDatabaseWatcher,
        GenericPMSLink
    };

    /// <summary>
    /// Enum that represents the type of call, In = incoming, Out = outgoing
    /// </summary>
    public enum enCallDirectionType
    {
        In,
        Out
    };

    /// <summary>
    /// Enum che rappresenta le interfacce sincrone di Fidelio
    /// </summary>
    public enum enSyncFidelioInterface
    {
        WakeUpAnswer,
        PostingSimple
    };

    /// <summary>
    /// Destination type names used by the Blues database
    /// </summary>
    internal struct BluesDBDestinationType
    {
        /// <summary>
        /// The database may use Italian or English names, so each category is listed in both.
        /// </summary>
        public const string INTERNAZIONALI = "Internazionali";
        public const string INTERNATIONAL = "International";
        public const string NAZIONALI = "Nazionali";
        public const string NATIONAL = "National";
        public const string LOCALI = "Locali";
        public const string LOCAL = "Local";
        public const string MOBILE = "Mobile";
        public const string CELLULARI = "Cellulari";
        public const string OTHER = "Other";
    }
}
