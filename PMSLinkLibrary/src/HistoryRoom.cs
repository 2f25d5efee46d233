using System;

namespace PMSLinkLibrary
{
    /// <summary>
    /// Classe per memorizzare gli eventi legati alle camere, serializzata su XML
    /// </summary>
    public class HistoryRoom
    {
        /// <summary>
        /// The default is Undefined, the first enum value.
        /// </summary>
        public enHistoryRoomOperation Operation = new enHistoryRoomOperation();
        public string RoomNumber = string.Empty;
        /// <summary>
        /// Usato per i wakeup
        /// </summary>
        public DateTime Date = new DateTime(0);
        /// <summary>
        /// Usato per i wakeup
        /// </summary>
        public DateTime Time = new DateTime(0);
        /// <summary>
        /// Valore ricevuto dalla tcp per ritornar ela risposta compliant, momentaneamente inutilizzato
        /// </summary>
        public string GarlaVelCommand = string.Empty;

        public HistoryRoom()
        { }

    }
}
