/*
 * Adapts a TlcLog to the ILog interface, passing each WriteLog overload on to TlcLog.Log with an
 * empty name where the overload takes no function or class. The path constructor sets the log file
 * and then starts file logging, in that order, so logging starts with the file already chosen. The
 * parameterless constructor leaves both steps to the caller.
 */
using System;
using ZenvilixLibrary;

namespace PMSLinkLibrary
{
	 public class PmsLinkFileLog : ILog
	{
        private TlcLog _tlcLog;

        public PmsLinkFileLog()
        {
            _tlcLog = new TlcLog();
        }

        public PmsLinkFileLog(string sFilePath)
        {
            _tlcLog = new TlcLog();
            SetLogFile(sFilePath);
            SetLogMode(LogType.File);
        }
        
        public void SetLogFile(string sFilePath)
        {
            _tlcLog.SetLogFile(sFilePath);
        }
		
		public void SetLogMode(LogType logType)
		{
			_tlcLog.SetLogModeAndStart(logType);
        }

        #region ILog Members
        void ILog.WriteLog(string Message)
        {
            // The message-only overload always logs as LogType.File.
            _tlcLog.Log(LogType.File, "", Message );
        }

        void ILog.WriteLog(string Message,LogType logType)
        {
            _tlcLog.Log(logType, "", Message);
        }

        void ILog.WriteLog(ZenvilixLibrary.LogType logType, string Function, string Message)        
        {
            _tlcLog.Log(logType, Function, Message);
        }

        void ILog.WriteLog(ZenvilixLibrary.LogType logType, string Class, string Function, string Message)
        {
            _tlcLog.Log(logType, Class, Function, Message);
        }

        /// <summary>
        /// This explicit ILog version logs only the exception's Message, as LogType.Exception, and
        /// turns any failure, including a null exception, into false. The public LogException below
        /// instead passes the whole exception to TlcLog.LogException.
        /// </summary>
        bool ILog.LogException(Exception oException)
        {
            try
            {
                _tlcLog.Log(LogType.Exception, "", oException.Message);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        #endregion

        public bool LogException(Exception oException)
        {
            return (_tlcLog.LogException(oException));
        }

        public bool LogInformazioniFile()
        {
            return (_tlcLog.LogInformazioniFile());
        }

    }      
}
