using System;
using System.Text;
using System.Net.Sockets;
using System.IO;
using System.Windows.Forms;

namespace PMSLinkLibrary
{
    /// <summary>
    /// Classe di base per l'apertura del socket binding e la lettura e scrittura dei dati
    /// Fornisce alla classe figlia tutti i servizi di base, sullo stato della connessione e sulla lettura dei dati in ingresso
    /// Utilizza chiamate a callback per evitare il blocco del  thread
    /// </summary>
    class TcpClientBase : baseMessageSender
    {
        public string _sServerDescription;
        public string _sServer;
        public int _iPort;
        TcpClient _OpenedSocket;
        public NetworkStream _NetStream;


        internal int MessageConnectionOk;
        internal int MessageConnectionError;
        internal int MessageServerConnectionClosed;
        internal int MessageReceivedData;
        internal int MessageConnectionClosed;

        /// <summary>
        /// A single receive buffer of 1024 bytes; a longer message arrives over several reads and
        /// is passed on in pieces.
        /// </summary>
        byte[] _arrBuffRead = new byte[1024];
        public TcpClientBase()
        {
            // Port -1 marks the connection as not set up; InitServerValue must be called with real
            // values before Start.
            InitServerValue(string.Empty, string.Empty, -1);
        }
        public TcpClientBase(string sServerDescription, string sServer, int iPort)
        {
            InitServerValue(sServerDescription, sServer, iPort);
        }
        /// <summary>
        /// Inizializza le variabili da utilizzare per la connessione, nome server, indirizzo e porta
        /// Comando da chiamare prima della Start()
        /// </summary>
        public void InitServerValue(string sServerDescription, string sServer, int iPort)
        {
            _sServerDescription = sServerDescription;
            _sServer = sServer;
            _iPort = iPort;
        }
        /// <summary>
        /// Ferma la trasmissione dati
        /// </summary>
        public bool Stop()
        {
            return CloseConnection();
        }
        /// <summary>
        /// Inizia la trasmissione dati con il Server
        /// </summary>
        public bool Start()
        {
            // Returns false when a socket already exists, so a second Start does not open a second
            // connection; Stop clears it.
            if (_OpenedSocket == null)
            {
                _OpenedSocket = new TcpClient();
            }
            else
            {
                return false;
            }

            try
            {
                Console.WriteLine("Establishing Connection to {0}", _sServerDescription);
                // The connection finishes on a pool thread in ConnectCallback; a true result only
                // means the attempt started.
                _OpenedSocket.BeginConnect(_sServer, _iPort, ConnectCallback, _OpenedSocket);
            }
            catch (Exception e)
            {
                Console.WriteLine("Connection Exception during BeginConnect on {0}, Message: {1}", _sServerDescription, e.Message);
                // The client that did not start is dropped, so a later Start tries again.
                Stop();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Callback della chiamata asincrona per la connessione al server
        /// </summary>
        public virtual void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                TcpClient t = (TcpClient)ar.AsyncState;
                // The stream is taken before EndConnect; if the connection failed, the exception
                // leads to Stop and a connection error notice.
                _NetStream = t.GetStream();
                t.EndConnect(ar);
                SendMessage(MessageConnectionOk,
                           "Connesso al server " + _sServerDescription);
                // Siamo connessi, aspettiamo i dati
                _NetStream.BeginRead(_arrBuffRead, 0, _arrBuffRead.Length,
                    DoReadCallBack, _NetStream);
            }
            catch (SocketException e)
            {
                Stop();
                SendMessage(MessageConnectionError,
                    _sServerDescription + " ConnectCallback SocketException Message: " + e.Message);
            }
            catch (InvalidOperationException e)
            {
                Stop();
                SendMessage(MessageConnectionError,
                            _sServerDescription + " ConnectCallback InvalidOperationException Message: " + e.Message);
            }
        }
        /// <summary>
        /// Callback della chiamata asincrona per la lettura dal server
        /// </summary>
        public virtual void DoReadCallBack(IAsyncResult ar)
        {
            // A read of a connection that has been closed since ends here, and leaves the
            // connection opened after it alone.
            if (ar.AsyncState != _NetStream)
                return;
            try
            {
                #region lettura
                // The stream comes from the async state, so the read started in ConnectCallback
                // keeps working on the same stream.
                _NetStream = (NetworkStream)ar.AsyncState;
                string strMessRead;
                ASCIIEncoding a = new ASCIIEncoding();
                int iReadCount = 0;

                strMessRead = string.Empty;

                iReadCount = _NetStream.EndRead(ar);
                // A count of zero means the server closed the socket in an orderly way.
                if (iReadCount != 0)
                {
                    // Bytes are decoded as ASCII; other bytes do not come through unchanged.
                    strMessRead = a.GetString(_arrBuffRead, 0, iReadCount);

                    // Chiama la callback per la read
                    _NetStream.BeginRead(_arrBuffRead, 0, _arrBuffRead.Length, DoReadCallBack, _NetStream);

                    SendMessage(MessageReceivedData, strMessRead);
                }
                else
                {
                    // Stop runs before the notice, so the stream is already closed when the
                    // handler receives it.
                    Stop();
                    SendMessage(MessageServerConnectionClosed, string.Empty);
                }
                #endregion
            }
            catch (IOException i)
            {
                Stop();
                SendMessage(MessageConnectionClosed,
                      _sServerDescription + " DoReadCallBack IOException, Message description: " + i.Message);
            }
            catch (ArgumentException a)
            {
                Stop();
                SendMessage(MessageConnectionClosed,
                     _sServerDescription + " DoReadCallBack ArgumentException, Message description: " + a.Message);
            }
            catch (ObjectDisposedException o)
            {
                Stop();
                SendMessage(MessageConnectionClosed,
                     _sServerDescription + " DoReadCallBack ObjectDisposedException, Message description: " + o.Message);
            }
        }

        /// <summary>
        /// Callback per la chiamata asincrona per la scrittura dati dal server 
        /// Che in questo caso non ha; chiamate asincrone in scrittura perche' non aspetta risposte dal server
        /// </summary>
        public void DoWriteCallBack(IAsyncResult ar)
        {

            try
            {

                _NetStream.EndWrite(ar);


            }
            catch (IOException i)
            {
                Stop();
                SendMessage(MessageConnectionClosed,
                      _sServerDescription + " DoWriteCallBack IOException, Message description: " + i.Message);
            }
            catch (ArgumentException a)
            {
                Stop();
                SendMessage(MessageConnectionClosed,
                     _sServerDescription + " DoWriteCallBack ArgumentException, Message description: " + a.Message);
            }
            catch (ObjectDisposedException o)
            {
                Stop();
                SendMessage(MessageConnectionClosed,
                     _sServerDescription + " DoWriteCallBack ObjectDisposedException, Message description: " + o.Message);
            }
        }
        /// <summary>
        /// Invia al server un array di byte
        /// </summary>
        internal bool Send(byte[] arrBytes)
        {
            try
            {
                // A blocking write; a failure closes the connection and is reported through
                // MessageConnectionClosed.
                _NetStream.Write(arrBytes, 0, arrBytes.Length);
                return true;

            }
            catch (Exception e)
            {
                Stop();
                SendMessage(MessageConnectionClosed,
                     _sServerDescription + " Send error, Exception Message: " + e.Message);

            }
            return false;
        }
        /// <summary>
        /// Controlla se la connessione e' ancora aperta
        /// </summary>
        /// <returns></returns>
        internal bool IsConnected()
        {
            // Only checks that the stream exists; it becomes null only through CloseConnection, so
            // a dropped peer is seen only after a failed read or write.
            if (_NetStream == null)
                return false;
            else
            {
                return true;
            }

        }
        internal bool Send(string Text)
        {
            if (!IsConnected())
                return false;

            // Text is encoded as ASCII; characters outside that range are replaced before sending.
            ASCIIEncoding enc = new ASCIIEncoding();
            Byte[] arrBytes = enc.GetBytes(Text);

            return Send(arrBytes);
        }

        /// <summary>
        /// Chiude la connessione ed effettua il dispose degli oggetti network e tcpclient
        /// </summary>
        public virtual bool CloseConnection()
        {
            try
            {
                if (_OpenedSocket != null)
                {
                    // The client is closed before the stream; each field is set to null so a
                    // second call does nothing and Start can create a new client.
                    _OpenedSocket.Close();
                    _OpenedSocket = null;
                }
                if (_NetStream != null)
                {
                    _NetStream.Close();
                    _NetStream = null;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
    }

}
