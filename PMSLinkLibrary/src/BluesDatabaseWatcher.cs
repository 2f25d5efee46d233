/*
 * Polls one database table on a timer and announces when its highest key rises above a saved
 * value. Construction fixes the table and key field and loads the saved key and the saved P# value
 * from PMSLink_Settings. It also creates a stopped ten-second timer, which StartWatch starts after
 * dropping any open connection. Each tick stops the timer, reconnects if needed and reads MAX of
 * the key. If that exceeds IpkIdMaxSaved, the tick sends a BLUESDBWATCH_NEWDATA message with the
 * maximum and leaves the timer stopped; otherwise it restarts the timer. Callers can then fetch
 * the rows with SelectNewRow and record progress with SaveOptionIpkid.
 */
using System;
using System.Linq;
using System.Text;
using System.Timers;
using ZenvilixLibrary;

using System.Diagnostics;

namespace PMSLinkLibrary 
{
    internal class BluesDatabaseWatcher : TlcDBAccess
    {
        private baseMessageSender _MsgSender = new baseMessageSender();
        private string _ConnectionString = string.Empty;

        private string _Table = string.Empty;
        private string _Field = string.Empty;
        /// <summary>
        /// Base poll interval in milliseconds; query failures and empty results stretch a single
        /// wait to 60000.
        /// </summary>
        private const int TEN_SECONDS = 10000;
        /// <summary>
        /// Last MAX read by TableHasNewRow, starting at -1; SelectNewRow() uses it as the top of
        /// the range, even when the tick found nothing new.
        /// </summary>
        private long _lPkIdMax = -1;
        /// <summary>
        /// Highest key already handled; a tick reports new data only when MAX is strictly greater,
        /// so saved 120 with MAX 120 reports nothing.
        /// </summary>
        private long _IpkIdMaxSaved = -1;
        private long _pSharp;
        private System.Timers.Timer _timerWatcher;

        public void SetService(MessageService ns)
        {
            _MsgSender.SetService(ns);
        }
        public void DirectSend(int code, string text)
        {
            _MsgSender.SendMessage(code, text);
        }

        public void DirectSend(int code)
        {
            _MsgSender.SendMessage(code, string.Empty);
        }

        #region Public Properties
        public long IpkIdMaxSaved
        {
            get { return _IpkIdMaxSaved; }
            set { _IpkIdMaxSaved = value; }
        }
        public long PSharp
        {
            get { return _pSharp; }
            set { _pSharp = value; }
        }

        public string ConnectionString
        {
            get { return _ConnectionString; }
            set { _ConnectionString = value; }
        }
        #endregion
        #region Private const
        private string PMSLink_CampoOpzioniSezione_PMSLink = "PMSLink";
        private string PMSLink_CampoOpzioniEntry_MaxIpkid = "MaxIpkid";
        private string PMSLink_CampoOpzioniEntry_pSharp = "Last_P#";
        #endregion

        #region Construcor
        public BluesDatabaseWatcher()
            : base()
        {
            InitInternalData();
        }

        public BluesDatabaseWatcher(ILog logger)
            : base(logger)
        {
            InitInternalData();
        }
        #endregion

        #region Internal Init
        /// <summary>
        /// Runs from both constructors; the null check means the timer and its Elapsed handler are
        /// created once, and the timer stays stopped until StartWatch.
        /// </summary>
        private void InitInternalData()
        {
            AddNotificationServices("Chiamate", "lpkid");
            LoadOptionSharp(ref _pSharp);
            LoadOptionIpkid(ref _IpkIdMaxSaved);

            if (_timerWatcher == null)
            {
                _timerWatcher = new System.Timers.Timer();
                _timerWatcher.Elapsed += new ElapsedEventHandler(OnTimedEvent);
                _timerWatcher.Interval = TEN_SECONDS;
            }
        }

        private void AddNotificationServices(string table, string field)
        {
            _Table = table;
            _Field = field;
        }

        #endregion
        #region Start - Stop methods
        /// <summary>
        /// Closing first clears m_oConnection, so the next tick's IsConnected opens a fresh
        /// connection from ConnectionString.
        /// </summary>
        public void StartWatch()
        {
            CloseDBConnection();
            _timerWatcher.Start();
        }
        public bool IsTimerEnabled()
        {
            return _timerWatcher != null && _timerWatcher.Enabled;
        }
        /// <summary>
        /// Disables without disposing, so StartWatch can restart the same timer.
        /// </summary>
        public void StopWatch()
        {
            if (_timerWatcher != null)
                _timerWatcher.Enabled = false;
        }
        /// <summary>
        /// Returns CloseDB's result but nulls m_oConnection in every case, so IsConnected
        /// reconnects on the next attempt.
        /// </summary>
        public bool CloseDBConnection()
        {
            bool bRet = CloseDB();
            m_oConnection = null;
            System.Threading.Thread.Sleep(100);
            return bRet;
        }
        #endregion
        /// <summary>
        /// An existing connection is reused as is; only when none is held does it try
        /// ConnectionString, returning false after logging on an empty string or a failed connect,
        /// and the tick then just restarts the timer.
        /// </summary>
        private bool IsConnected()
        {
            if (m_oConnection == null)
            {
                if (string.IsNullOrEmpty(_ConnectionString))
                {
                    PMSLinkEventLog.Write(clsResourcePMSLink.GetString("IDS_LOG_DATABASEWATCHER_CONNECTIONEMPTY"), EventLogEntryType.Error);
                    return false;
                }

                if (!ConnectToDB(_ConnectionString))
                {
                    // The connection string goes to the event log without its password.
                    System.Data.Common.DbConnectionStringBuilder oLogConnectionString = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = _ConnectionString };
                    oLogConnectionString.Remove("Password");
                    string ErrorString = string.Format(clsResourcePMSLink.GetString("IDS_LOG_DATABASEWATCHER_CONNECTIONERROR"), oLogConnectionString.ConnectionString, m_sLastError);
                    PMSLinkEventLog.Write(ErrorString, EventLogEntryType.Error);
                    return false;
                }
            }
            return true;
        }

        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            // Reset on every tick, so a 60000 back-off set by TableHasNewRow delays only the next
            // tick: a failed query waits one minute, then ten-second polling resumes.
            _timerWatcher.Interval = TEN_SECONDS;
            lock (this)
            {
                // Stopping first keeps ticks from overlapping while the database is queried.
                StopWatch();
                bool bSendNewRow = false;
                try
                {
                    if (IsConnected())
                    {
                        bSendNewRow = TableHasNewRow(ref _lPkIdMax);
                        if (bSendNewRow)
                            SendNewRow(_lPkIdMax);
                    }
                }
                catch
                { //Se trovo una eccezione forzo la chiusura e la riapertura della connessione
                    //perchè potrebbe essere caduta la connessione. Non informo l'utente.
                    CloseDBConnection();
                    // Nothing was announced, so the timer is restarted and the next tick tries again.
                    bSendNewRow = false;
                }
                // After a new-data message the timer stays stopped until StartWatch is called
                // again; in every other case it restarts, closing the connection first.
                if (!bSendNewRow)
                    StartWatch();
            }
        }

        /// <summary>
        /// The text is the new maximum in decimal, for example "125".
        /// </summary>
        private void SendNewRow(long CurrentID)
        {
            DirectSend(PMSLinkUserMessages.BLUESDBWATCH_NEWDATA, CurrentID.ToString());
        }

        /// <summary>
        /// Returns true only when the query runs, yields a row and reads a MAX greater than
        /// IpkIdMaxSaved into CurrentID; CurrentID is written whenever the read succeeds, even if
        /// the value is not new.
        /// </summary>
        private bool TableHasNewRow(ref long CurrentID)
        {
            string MaxLPKIDField = "MAXID";
            if (string.IsNullOrEmpty(_Table) || string.IsNullOrEmpty(_Field))
            {
                string Error = string.Format(clsResourcePMSLink.GetString("IDS_LOG_DATABASEWATCHER_TABLEFIELD_EMPTY"), _Table, _Field);
                PMSLinkEventLog.Write(Error, EventLogEntryType.Error);
                return false;
            }
            // With the values set at construction this becomes "Select MAX(lpkid) as MAXID from
            // Chiamate".
            string cmdString = string.Format("Select MAX({0}) as {1} from {2}", _Field, MaxLPKIDField, _Table);
            if (Execute(cmdString) == false)
            {
                string Error = string.Format(clsResourcePMSLink.GetString("IDS_LOG_DATABASEWATCHER_QUERYERROR"), cmdString);
                PMSLinkEventLog.Write(Error, EventLogEntryType.Error);
                _timerWatcher.Interval = 60000;
                return false;
            }
            if (IsEmpty())
            {//This is correct nothing to do
                _timerWatcher.Interval = 60000; // enlarging the timer.. 
                return false;
            }
            if (NextRecord() == false)
            {
                _timerWatcher.Interval = 60000;
                return false;
            }
            if (!ReadField(MaxLPKIDField, ref CurrentID))
            {
                PMSLinkEventLog.Write(clsResourcePMSLink.GetString("IDS_LOG_DATABASEWATCHER_READMAX"), EventLogEntryType.Error);
                _timerWatcher.Interval = 60000;
                return false;
            }
            // Example: saved 120 and MAX 125 returns true with CurrentID 125; a MAX of 120 or
            // lower returns false and keeps the ten-second interval.
            if (CurrentID <= IpkIdMaxSaved)
                //NO MORE DATA.. 
                return false;
            else
                return true;
        }

        /// <summary>
        /// Uses the last MAX read; before any tick that is -1, so the range is empty unless the
        /// saved key is below -1.
        /// </summary>
        internal bool SelectNewRow()
        {
            return SelectNewRow(_lPkIdMax.ToString());
        }

        internal bool SelectNewRow(string newlPkId)
        {
            long lPkId;
            if (!long.TryParse(newlPkId, out lPkId))
                return false;
            // Rows strictly above the saved key up to and including the given one, in ascending
            // key order: saved 120 and "125" select keys 121 to 125. A non-numeric argument
            // returns false before any query.
            string cmdString = string.Format("Select * From {0} where ({1}>{2} and {1}<={3}) order by {1} ASC", _Table, _Field, IpkIdMaxSaved, lPkId);
            if (Execute(cmdString) == false)
            {
                string Error = string.Format(clsResourcePMSLink.GetString("IDS_LOG_DATABASEWATCHER_QUERYERROR2"), cmdString);
                PMSLinkEventLog.Write(Error, EventLogEntryType.Error);
                return false;
            }
            // An empty range, such as a value not above IpkIdMaxSaved, is logged as an error.
            if (IsEmpty())
            {
                PMSLinkEventLog.Write(clsResourcePMSLink.GetString("IDS_LOG_DATABASEWATCHER_RECORDSETEMPTY"), EventLogEntryType.Error);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Like LoadOptionSharp, always returns true and copies straight from PMSLink_Settings.
        /// </summary>
        public bool LoadOptionIpkid(ref long MaxIpkid)
        {
            MaxIpkid = PMSLink_Settings.MaxIpkid;
            return true;
        }

        public bool LoadOptionSharp(ref long pSharp)
        {
            pSharp = PMSLink_Settings.pSharp;
            return true;
        }

       /// <summary>
       /// Runs a command on the current connection and discards its result; any exception,
       /// including one from a null connection, is logged, kept in m_sLastError and returned as
       /// false.
       /// </summary>
       public bool NewConnection_Execute(string strCommand)
        {
            try
            {
                System.Data.OleDb.OleDbCommand oCmd = m_oConnection.CreateCommand();

                oCmd.CommandText = strCommand;
                oCmd.CommandType = System.Data.CommandType.Text;

                oCmd.ExecuteReader().Close();
                return true;
            }
            catch (Exception err)
            {
                WriteException(err);
                m_sLastError = err.ToString();
            }
            return false;
        }

        /// <summary>
        /// Updates the in-memory threshold and PMSLink_Settings together, so after saving 125 the
        /// watcher reports again only when MAX exceeds 125.
        /// </summary>
        public bool SaveOptionIpkid(long MaxIpkid)
        {
            IpkIdMaxSaved = MaxIpkid;
            PMSLink_Settings.MaxIpkid = IpkIdMaxSaved;
            return true;
        }
        public bool SaveOptionSharp(long pSharp)
        {
            PSharp = pSharp;
            PMSLink_Settings.pSharp = PSharp;
            return true;
        }
    }
}
