using System.Text;

namespace PMSLinkLibrary
{
    class GenericPMSLinkConnection : TcpClientBase
    {
        /// <summary>
        /// The first alive check waits 5000 ms; after that the loop uses 10000 ms.
        /// </summary>
        private EventNotify _timerAlive = new EventNotify(FIRST_FIVE_SECONDS);
        private const int TEN_SECONDS = 10000;
        private const int FIRST_FIVE_SECONDS = 5000;

        public GenericPMSLinkConnection()
        {
            SetMessageCode();
        }
        /// <summary>
        /// Segnala che il collegamento è ancora attivo
        /// </summary>
        public void ResetTimerCheckAlive()
        {
            // Wakes the alive loop with a positive result; if no wait is in progress, nothing is
            // signaled.
            _timerAlive.SetOK();
        }
        /// <summary>
        /// Cona code differenti per poter utilizare la classe dictionary
        /// </summary>
        public void SetMessageCode()
        {
            // Codes are distinct so that receivers can keep them as keys in one dictionary;
            // GENERICPMS_NEEDALIVECHECK is taken by the alive-check notice.
            MessageConnectionOk = PMSLinkUserMessages.GENERICPMS_CONNECTIOOK;
            MessageConnectionError = PMSLinkUserMessages.GENERICPMS_CONNECTIONERROR;
            MessageServerConnectionClosed = PMSLinkUserMessages.GENERICPMS_SERVERCONNECTIONCLOSED;
            MessageReceivedData = PMSLinkUserMessages.GENERICPMS_NEWDATA;
            MessageConnectionClosed = PMSLinkUserMessages.GENERICPMS_CONNECTIONCLOSED;
        }
        /// <summary>
        /// Blocks the calling thread until the stream is closed, so it has to run on its own
        /// thread.
        /// </summary>
        public void StartTimerAliveRequest()
        {
            // IsWaiting stays true during each wait, which stops a second call from starting a
            // second loop while a wait is in progress.
            if (!_timerAlive.IsWaiting)
            {
                while (_NetStream != null)
                {
                    // A timeout without ResetTimerCheckAlive sends GENERICPMS_NEEDALIVECHECK but does
                    // not close the connection; the loop goes on.
                    if (!_timerAlive.Wait())
                    {
                        SendMessage(PMSLinkUserMessages.GENERICPMS_NEEDALIVECHECK, clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_NEEDALIVECHECK"));
                    }
                    _timerAlive.Timeout = TEN_SECONDS;
                }
            }
        }

        public override void ConnectCallback(System.IAsyncResult ar)
        {
            base.ConnectCallback(ar);
            System.Net.Sockets.TcpClient t = (System.Net.Sockets.TcpClient)ar.AsyncState;
            if (t.Client != null && t.Connected)
                StartTimerAliveRequest();
        }
        /// <summary>
        /// Closes the stream, then wakes the alive loop so that it ends without a notice.
        /// </summary>
        public override bool CloseConnection()
        {
            bool bClosed = base.CloseConnection();
            ResetTimerCheckAlive();
            return bClosed;
        }

    }
}
