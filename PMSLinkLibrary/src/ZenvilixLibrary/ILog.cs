using System;

namespace ZenvilixLibrary
{
    /// <summary>
    /// Kind of a log entry, and the log mode that TlcLog writes in.
    /// </summary>
    public enum LogType
    {
        File,
        Exception
    }

    /// <summary>
    /// A log that classes such as TlcDBAccess write to without knowing where it goes.
    /// </summary>
    public interface ILog
    {
        void WriteLog(string Message);
        void WriteLog(string Message, LogType logType);
        void WriteLog(LogType logType, string Function, string Message);
        void WriteLog(LogType logType, string Class, string Function, string Message);
        bool LogException(Exception oException);
    }
}
