using System;
using System.IO;
using System.Reflection;

namespace ZenvilixLibrary
{
    /// <summary>
    /// Appends timestamped lines to a text file. Nothing is written until SetLogModeAndStart has
    /// selected the File mode.
    /// </summary>
    public class TlcLog
    {
        private static readonly object m_oLock = new object();
        private string m_sLogFile = string.Empty;
        private bool m_bFileMode = false;

        public void SetLogFile(string sFilePath)
        {
            m_sLogFile = sFilePath;
        }

        public void SetLogModeAndStart(LogType logType)
        {
            m_bFileMode = (logType == LogType.File);
        }

        public void Log(LogType logType, string Function, string Message)
        {
            Log(logType, string.Empty, Function, Message);
        }

        /// <summary>
        /// One line: date and time, entry kind, Class.Function and the message. A file that cannot
        /// be written throws.
        /// </summary>
        public void Log(LogType logType, string Class, string Function, string Message)
        {
            if (!m_bFileMode || string.IsNullOrEmpty(m_sLogFile))
            {
                return;
            }
            string sWhere = string.IsNullOrEmpty(Class) ? Function : Class + "." + Function;
            string sLine = string.Format("{0:yyyy-MM-dd HH:mm:ss} | {1} | {2} | {3}", DateTime.Now, logType, sWhere, Message);
            lock (m_oLock)
            {
                File.AppendAllText(m_sLogFile, sLine + Environment.NewLine);
            }
        }

        /// <summary>
        /// Writes the whole exception, with its stack trace, as an Exception entry.
        /// </summary>
        public bool LogException(Exception oException)
        {
            try
            {
                string sFunction = oException.TargetSite != null ? oException.TargetSite.Name : string.Empty;
                Log(LogType.Exception, sFunction, oException.ToString());
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the path, version and date of the running program.
        /// </summary>
        public bool LogInformazioniFile()
        {
            try
            {
                Assembly oAssembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                string sPath = oAssembly.Location;
                Log(LogType.File, "LogInformazioniFile", string.Format("{0} {1} {2:yyyy-MM-dd HH:mm:ss}", sPath, oAssembly.GetName().Version, File.GetLastWriteTime(sPath)));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
