/*
 * Declares the enums and constants shared across the PMS link: room history operations, interface
 * protocols, call direction, the status codes connections report and destination-type names.
 * enPMSLinkProtocols reuses PMSLinkUserMessages constants as its values, so an int message code
 * can be cast to it and matched per protocol by name.
 */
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
        /// <summary>
        /// Undefined has value 0, so a default-initialized field of this type reads as Undefined.
        /// </summary>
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
        /// <summary>
        /// Fidelio is 0 and is therefore the default value of an uninitialized enInterfaceProtocol.
        /// </summary>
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
    /// Enum che rappresenta i messaggi inviati dalle connessioni a ProtocolsManager
    /// </summary>
    internal enum enPMSLinkProtocols
    {
        /// <summary>
        /// The e-prefixed members carry the Fidelio codes. Of the four protocols, only Fidelio and
        /// GenericPMSLink have a code for an empty message that needs an alive check.
        /// </summary>
        eReceiveOkMsg = PMSLinkUserMessages.FIDELIO_CONNECTIOOK,
        eReceiveDataMsg = PMSLinkUserMessages.FIDELIO_RECEIVEDDATA,
        eReceiveErrorMsg = PMSLinkUserMessages.FIDELIO_CONNECTIONERROR,
        eClosedConnectionMsg = PMSLinkUserMessages.FIDELIO_CONNECTIONCLOSED,
        eReceiveEmptyMsg = PMSLinkUserMessages.FIDELIO_NEEDALIVECHECK,
        eServerClosedConnectionMsg = PMSLinkUserMessages.FIDELIO_SERVERCONNECTIONCLOSED,

        iReceiveOkMsgGarlaVel = PMSLinkUserMessages.GARLAVEL_CONNECTIOOK,
        iReceiveDataMsgGarlaVel = PMSLinkUserMessages.GARLAVEL_RECEIVEDDATA,
        iReceiveErrorMsgGarlaVel = PMSLinkUserMessages.GARLAVEL_CONNECTIONERROR,
        iClosedConnectionMsgGarlaVel = PMSLinkUserMessages.GARLAVEL_CONNECTIONCLOSED,
        iServerClosedConnectionMsgGarlaVel = PMSLinkUserMessages.GARLAVEL_SERVERCONNECTIONCLOSED,

        /// <summary>
        /// The database watcher set has no empty-message or server-closed member, and its data
        /// member uses a NEWDATA constant rather than RECEIVEDDATA.
        /// </summary>
        iReceiveOkMsgDbWatch = PMSLinkUserMessages.BLUESDBWATCH_CONNECTIOOK,
        iReceiveDataMsgDbWatch = PMSLinkUserMessages.BLUESDBWATCH_NEWDATA,
        iReceiveErrorMsgDbWatch = PMSLinkUserMessages.BLUESDBWATCH_CONNECTIONERROR,
        iClosedConnectionMsgDbWatch = PMSLinkUserMessages.BLUESDBWATCH_CONNECTIONCLOSED,

        iReceiveOkMsgGenericPMSLink = PMSLinkUserMessages.GENERICPMS_CONNECTIOOK,
        iReceiveDataMsgGenericPMSLink = PMSLinkUserMessages.GENERICPMS_NEWDATA,
        iReceiveErrorMsgGenericPMSLink = PMSLinkUserMessages.GENERICPMS_CONNECTIONERROR,
        iClosedConnectionMsgGenericPMSLink = PMSLinkUserMessages.GENERICPMS_CONNECTIONCLOSED,
        iReceiveEmptyMsgGenericPMSLink = PMSLinkUserMessages.GENERICPMS_NEEDALIVECHECK,
        iServerClosedConnectionMsgGenericPMSLink = PMSLinkUserMessages.GENERICPMS_SERVERCONNECTIONCLOSED
    };

    /// <summary>
    /// Destination type names used by the Blues database
    /// </summary>
    internal struct BluesDBDestinationType
    {
        /// <summary>
        /// Italian and English names appear in pairs for each category:
        /// INTERNAZIONALI/INTERNATIONAL, NAZIONALI/NATIONAL, LOCALI/LOCAL and CELLULARI/MOBILE.
        /// OTHER has no Italian counterpart.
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
