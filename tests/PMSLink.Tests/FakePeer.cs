using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace PMSLink.Tests
{
    /// <summary>
    /// A TCP server on 127.0.0.1 standing in for the PMS or for GarlaVel: it takes the link's
    /// connection, records all it receives and sends what the test gives it.
    /// </summary>
    internal class FakePeer : IDisposable
    {
        private TcpListener _listener;
        private TcpClient _client;
        private readonly StringBuilder _received = new StringBuilder();

        public readonly int Port;

        public FakePeer() : this(0)
        {
        }

        public FakePeer(int iPort)
        {
            _listener = new TcpListener(IPAddress.Loopback, iPort);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        /// <summary>
        /// A port that nothing listens on, for a peer that is down until it is started on it.
        /// </summary>
        public static int FreePort()
        {
            using (FakePeer oPeer = new FakePeer())
            {
                return oPeer.Port;
            }
        }

        public void Accept(int iSeconds = 10)
        {
            var oAccept = _listener.AcceptTcpClientAsync();
            Assert.True(oAccept.Wait(iSeconds * 1000), "the link did not connect");
            _client = oAccept.Result;
            lock (_received)
            {
                _received.Clear();
            }
            new Thread(ReadLoop) { IsBackground = true }.Start(_client.GetStream());
        }

        private void ReadLoop(object oStream)
        {
            NetworkStream oNet = (NetworkStream)oStream;
            byte[] arrBuffer = new byte[4096];
            try
            {
                int iCount;
                while ((iCount = oNet.Read(arrBuffer, 0, arrBuffer.Length)) > 0)
                {
                    lock (_received)
                    {
                        _received.Append(Encoding.ASCII.GetString(arrBuffer, 0, iCount));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public string Received
        {
            get
            {
                lock (_received)
                {
                    return _received.ToString();
                }
            }
        }

        public void Send(string sText)
        {
            byte[] arrBytes = Encoding.ASCII.GetBytes(sText);
            _client.GetStream().Write(arrBytes, 0, arrBytes.Length);
        }

        /// <summary>
        /// Waits until what was received holds sText, and returns all that was received.
        /// </summary>
        public string WaitFor(string sText, int iSeconds = 10)
        {
            DateTime dEnd = DateTime.Now.AddSeconds(iSeconds);
            while (!Received.Contains(sText))
            {
                Assert.True(DateTime.Now < dEnd, "not received: " + sText.Replace("\r\n", "\\r\\n") + " in: " + Received.Replace("\r\n", "\\r\\n"));
                Thread.Sleep(50);
            }
            return Received;
        }

        /// <summary>
        /// Closes the connection from this side.
        /// </summary>
        public void Disconnect()
        {
            if (_client != null)
            {
                _client.Close();
                _client = null;
            }
        }

        public void Dispose()
        {
            _listener.Stop();
            Disconnect();
        }
    }

    /// <summary>
    /// Tests of a link between a PMS and GarlaVel, both stood up here on 127.0.0.1; the files
    /// and settings of earlier links are cleared first.
    /// </summary>
    public abstract class PeerTests : IDisposable
    {
        protected const string STX = "\x02";
        protected const string ETX = "\x03";

        internal FakePeer _pms = new FakePeer();
        internal FakePeer _garlaVel = new FakePeer();

        protected PeerTests()
        {
            TestEnvironment.ClearSettings();
            TestEnvironment.ClearLinkFiles();
        }

        public void Dispose()
        {
            _pms.Dispose();
            _garlaVel.Dispose();
        }
    }
}
