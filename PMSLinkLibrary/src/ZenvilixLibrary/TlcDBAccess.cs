using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

namespace ZenvilixLibrary
{
    /// <summary>
    /// Base class for database readers over OLE DB: one connection, one open result set read row
    /// by row. Failures set m_sLastError and go to the logger given at construction, if any.
    /// </summary>
    public class TlcDBAccess
    {
        protected OleDbConnection m_oConnection = null;
        protected string m_sLastError = string.Empty;
        private OleDbDataReader m_oReader = null;
        private ILog m_oLogger = null;

        public TlcDBAccess()
        {
        }

        public TlcDBAccess(ILog logger)
        {
            m_oLogger = logger;
        }

        /// <summary>
        /// Opens a new connection; on failure m_oConnection stays null.
        /// </summary>
        public bool ConnectToDB(string sConnectionString)
        {
            try
            {
                m_oConnection = new OleDbConnection(sConnectionString);
                m_oConnection.Open();
            }
            catch (Exception err)
            {
                WriteException(err);
                m_sLastError = err.Message;
                m_oConnection = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closes the result set and the connection; true also when nothing was open.
        /// </summary>
        public bool CloseDB()
        {
            try
            {
                CloseReader();
                if (m_oConnection != null)
                {
                    m_oConnection.Close();
                }
            }
            catch (Exception err)
            {
                WriteException(err);
                m_sLastError = err.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs a query and keeps its result set, positioned before the first row, for NextRecord
        /// and ReadField.
        /// </summary>
        public bool Execute(string sCommand)
        {
            try
            {
                CloseReader();
                OleDbCommand oCmd = m_oConnection.CreateCommand();
                oCmd.CommandText = sCommand;
                oCmd.CommandType = CommandType.Text;
                m_oReader = oCmd.ExecuteReader();
            }
            catch (Exception err)
            {
                WriteException(err);
                m_sLastError = err.Message;
                return false;
            }
            return true;
        }

        public bool IsEmpty()
        {
            return m_oReader == null || !m_oReader.HasRows;
        }

        public bool NextRecord()
        {
            return m_oReader != null && m_oReader.Read();
        }

        /// <summary>
        /// Reads a field of the current row into oValue. A NULL field gives false and leaves oValue
        /// as it was; an unknown field or a value that does not convert to T throws.
        /// </summary>
        public bool ReadField<T>(string sField, ref T oValue)
        {
            object oField = m_oReader[sField];
            if (oField == null || oField is DBNull)
            {
                return false;
            }
            oValue = (T)Convert.ChangeType(oField, typeof(T), CultureInfo.InvariantCulture);
            return true;
        }

        public void WriteException(Exception oException)
        {
            if (m_oLogger != null)
            {
                m_oLogger.LogException(oException);
            }
        }

        private void CloseReader()
        {
            if (m_oReader != null)
            {
                m_oReader.Close();
                m_oReader = null;
            }
        }
    }
}
