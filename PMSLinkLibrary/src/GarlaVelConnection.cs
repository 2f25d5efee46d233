/*
 * Sets up a TcpClientBase connection for the GarlaVel link by assigning the GARLAVEL message codes
 * to its five inherited message-code members. The constructor calls SetMessageCode, so each
 * instance carries these codes from the start.
 */
using System.Net.Sockets;
using ZenvilixLibrary;

namespace PMSLinkLibrary
{
    /// <summary>
    /// Classe di gestione della connessione con GarlaVel
    /// </summary>
    internal class GarlaVelConnection : TcpClientBase
    {
        #region Constant & Variables
        /// <summary>
        /// timeout data received
        /// </summary>
        private const int TenSeconds = 10000;
        #endregion

        public GarlaVelConnection()
        {
            SetMessageCode();
        }

        /// <summary>
        /// This method is public, so the codes can be set again after construction. Each value
        /// equals a GarlaVel member of enPMSLinkProtocols, so an int code can be cast back to that
        /// enum.
        /// </summary>
        public void SetMessageCode()
        {
            MessageConnectionOk              = PMSLinkUserMessages.GARLAVEL_CONNECTIOOK;
            MessageConnectionError           = PMSLinkUserMessages.GARLAVEL_CONNECTIONERROR;
            MessageServerConnectionClosed    = PMSLinkUserMessages.GARLAVEL_SERVERCONNECTIONCLOSED;
            MessageReceivedData              = PMSLinkUserMessages.GARLAVEL_RECEIVEDDATA;
            MessageConnectionClosed          = PMSLinkUserMessages.GARLAVEL_CONNECTIONCLOSED;
        }
    }
}
