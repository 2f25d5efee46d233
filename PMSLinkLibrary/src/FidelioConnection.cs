using System;
using System.Text;

namespace PMSLinkLibrary
{
    /// <summary>
    /// TCP link to the hotel system with a keep-alive watchdog. Any data received resets it; a
    /// period of silence raises FIDELIO_NEEDALIVECHECK.
    /// </summary>
    internal class FidelioConnection : TcpClientBase
    {
        private const int FIVE_MINUTES = 300000;
        /// <summary>
        /// The first wait is 5000 ms. After that the timeout becomes five minutes (300000 ms).
        /// </summary>
        private const int FIRST_FIVE_SECONDS = 5000;
        private EventNotify _timerAlive = new EventNotify(FIRST_FIVE_SECONDS);

        public FidelioConnection()
        {
            this.SetMessageCode();
        }

        public class AutoResponse
        {
            public static bool EnableResponse = true;
            public static int Ack = 0x06; //Equals to Ansi <ACK>
            public static int Nak = 0x15; //Equals to Ansi <NAK>
        }

        public void SetMessageCode()
        {
            MessageConnectionOk = PMSLinkUserMessages.FIDELIO_CONNECTIOOK;
            MessageConnectionError = PMSLinkUserMessages.FIDELIO_CONNECTIONERROR;
            MessageServerConnectionClosed = PMSLinkUserMessages.FIDELIO_SERVERCONNECTIONCLOSED;
            MessageReceivedData = PMSLinkUserMessages.FIDELIO_RECEIVEDDATA;
            MessageConnectionClosed = PMSLinkUserMessages.FIDELIO_CONNECTIONCLOSED;
            // Automatic ACK replies are switched off here. This is a static field, so the change
            // applies to every instance.
            FidelioConnection.AutoResponse.EnableResponse = false;
        }

        public void ResetTimerCheckAlive()
        {
            _timerAlive.SetOK();
        }
        /// <summary>
        /// Blocks the calling thread, looping until _NetStream becomes null. The IsWaiting check
        /// stops a second loop from starting. Each connection starts with the short first timeout.
        /// </summary>
        public void StartTimerAliveRequest()
        {
            if (!_timerAlive.IsWaiting)
            {
                _timerAlive.Timeout = FIRST_FIVE_SECONDS;
                while (_NetStream != null)
                {
                    if (!_timerAlive.Wait())
                        SendMessage(PMSLinkUserMessages.FIDELIO_NEEDALIVECHECK, clsResourcePMSLink.GetString("IDS_LOG_FIDELIO_NEEDALIVECHECK"));
                    _timerAlive.Timeout = FIVE_MINUTES;
                }
            }
        }

        public override void ConnectCallback(IAsyncResult ar)
        {
            base.ConnectCallback(ar);
            System.Net.Sockets.TcpClient t = (System.Net.Sockets.TcpClient)ar.AsyncState;
            if (t.Client != null && t.Connected)
                this.StartTimerAliveRequest();

        }
        /// <summary>
        /// Closes the stream, then wakes the alive loop so that it ends; a reconnect starts it
        /// again with the short first timeout, so it checks quickly again.
        /// </summary>
        public override bool CloseConnection()
        {
            bool bClosed = base.CloseConnection();
            ResetTimerCheckAlive();
            return bClosed;
        }

        /// <summary>
        /// The alive loop is woken before the read is handled: a read that closes the connection
        /// leads to a reconnect, whose new loop must not be woken by this read.
        /// </summary>
        public override void DoReadCallBack(IAsyncResult ar)
        {
            ResetTimerCheckAlive(); //Because Fidelio is sending me something 
            base.DoReadCallBack(ar);
        }

        /// <summary>
        /// Sends a single ACK byte, but only while automatic responses are enabled.
        /// </summary>
        internal void SendAck()
        {
            if (FidelioConnection.AutoResponse.EnableResponse == true)
            {
                byte[] ack = new byte[1];
                ack[0] = (byte)FidelioConnection.AutoResponse.Ack;
                Send(ack);
            }

        }

    }
}
