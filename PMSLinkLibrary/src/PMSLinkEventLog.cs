/*
 * Writes messages to a Windows event log, optionally also appending them to a text file. It also
 * reads recent entries back into a grid and can watch, clear or delete that log. All state is
 * static: the log and source names, one shared EventLog used for watching and sizing, and the
 * file-log switch set by SetFileLog. Write copies each message to the file before the event log,
 * so a file copy exists even when the event-log write fails. SetProperties, which sizes the log
 * and sets its overflow policy, is not called by Write.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.IO;

namespace PMSLinkLibrary
{
    /// <summary>
    /// Writes entries to the "Zenvilix" event log under the "PMS Link Log" source, and optionally
    /// copies them to a text file.
    /// </summary>
    public class PMSLinkEventLog
    {
        private static string PMSLinkLog = "Zenvilix";
        /// <summary>
        /// In kilobytes; event log sizes are multiples of 64 KB, and 10304 is 161 × 64.
        /// </summary>
        private static int PMSLinkLogMaximumSize = 10304;
        private static string PMSLinkSource = "PMS Link Log";
        /// <summary>
        /// Read looks only at the newest 500 entries of the log.
        /// </summary>
        private static int MAXDISPLAYLINE = 500; //Prendo solo gli ultimi 500 elemnti del database.
        /// <summary>
        /// Shared by SetProperties and the watch methods; Write and Read use their own short-lived
        /// EventLog objects.
        /// </summary>
        private static EventLog WatchEventLogPMSLink = new EventLog(PMSLinkLog);
        private static bool _enableFileLog = false;
        private static string _fileLog;

        public static void SetProperties()
        {
            try
            {
                // Each setting is written only when it differs; with OverwriteOlder and 30, only
                // entries older than 30 days are overwritten when the log is full.
                if (WatchEventLogPMSLink.MaximumKilobytes != PMSLinkLogMaximumSize)
                    WatchEventLogPMSLink.MaximumKilobytes = PMSLinkLogMaximumSize;
                if (WatchEventLogPMSLink.OverflowAction != OverflowAction.OverwriteOlder)
                    WatchEventLogPMSLink.ModifyOverflowPolicy(OverflowAction.OverwriteOlder, 30);
            }
            catch (NotSupportedException)
            {
                // This event log keeps its own size and overflow policy.
            }
        }

        public static bool Write(string Message, System.Diagnostics.EventLogEntryType EntryType)
        {
            return Write(PMSLinkSource, PMSLinkLog, Message, EntryType);
        }
        public static bool Write(string Message)
        {
            return Write(PMSLinkSource, PMSLinkLog, Message, System.Diagnostics.EventLogEntryType.Information);
        }


        /// <summary>
        /// Returns false on an empty source, log or message before writing anything; any exception
        /// from source creation or writing also turns into false.
        /// </summary>
        private static bool Write(string Source, string Log, string Message, System.Diagnostics.EventLogEntryType EntryType)
        {
            if (string.IsNullOrEmpty(Source)) return false;
            if (string.IsNullOrEmpty(Log)) return false;
            if (string.IsNullOrEmpty(Message)) return false;

            ScriviMessaggioSuFile(Message);

            try
            {
                // The source is registered for the given log when missing, so the first Write can
                // create the log itself.
                if (!EventLog.SourceExists(Source))
                    EventLog.CreateEventSource(Source, Log);

                using (EventLog eventLog = new EventLog())
                {
                    eventLog.Source = Source;

                    // Each entry starts with the entry assembly's name and a blank line before the
                    // text.
                    string msg = Assembly.GetEntryAssembly().GetName().Name + "\n\n" + Message;
                    eventLog.WriteEntry(msg, EntryType);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /******************************************************************************************************/

        public static bool Read(ref DataGridView dataGridViewLog)
        {
            string hostName = Dns.GetHostName();
            EventLog eventLog = new EventLog(PMSLinkLog, hostName, PMSLinkSource);

            dataGridViewLog.SuspendLayout();
            try
            {
                DataTable dtSource = new DataTable();
                dtSource.Columns.Add("Index", typeof(Int64));
                dtSource.Columns.Add("Type", typeof(string));
                dtSource.Columns.Add("Time", typeof(DateTime));
                dtSource.Columns.Add("Description", typeof(string));

                // With 1200 entries start is 700, so indexes 1199 down to 700 are visited, newest
                // first; entries from other sources in that window are skipped, so fewer than 500
                // rows can appear.
                int start = eventLog.Entries.Count > MAXDISPLAYLINE ? eventLog.Entries.Count - MAXDISPLAYLINE : 0;
                for (int i = eventLog.Entries.Count - 1; i >= start; --i)
                {
                    if (PMSLinkSource == eventLog.Entries[i].Source)
                    {
                        DataRow newRow = dtSource.NewRow();
                        newRow[0] = eventLog.Entries[i].Index;
                        newRow[1] = eventLog.Entries[i].EntryType;
                        newRow[2] = eventLog.Entries[i].TimeGenerated;
                        // Description joins the entry's replacement strings with no separator.
                        foreach (string oMessage in eventLog.Entries[i].ReplacementStrings)
                        {
                            newRow[3] += oMessage;
                        }
                        dtSource.Rows.Add(newRow);
                    }
                }
                dataGridViewLog.DataSource = dtSource;
                dataGridViewLog.RowHeadersWidth = 30;
                dataGridViewLog.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dataGridViewLog.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dataGridViewLog.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dataGridViewLog.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch
            {
                return false;
            }
            finally
            {
                // Runs on success and failure alike, so the grid's layout is always resumed.
                eventLog.Dispose();
                dataGridViewLog.ResumeLayout();
            }
            return true;
        }

        /// <summary>
        /// Adds the handler to the shared watcher; StopWatchPMSLinkLog removes only the given
        /// handler but turns off event raising for every handler.
        /// </summary>
        public static void StartWatchPMSLinkLog(ref EntryWrittenEventHandler PMSLinkEventHandler)
        {
            WatchEventLogPMSLink.EntryWritten += PMSLinkEventHandler;
            WatchEventLogPMSLink.EnableRaisingEvents = true;
        }

        public static bool IsWatchingPMSLinkLog()
        {
            return WatchEventLogPMSLink.EnableRaisingEvents;
        }

        public static void StopWatchPMSLinkLog(EntryWrittenEventHandler PMSLinkEventHandler)
        {
            WatchEventLogPMSLink.EntryWritten -= PMSLinkEventHandler;
            WatchEventLogPMSLink.EnableRaisingEvents = false;
        }

        public static bool DeleteSource()
        {
            return DeleteSource(PMSLinkSource);
        }
        public static bool ClearLog()
        {
            return ClearLog(PMSLinkLog);
        }

        /***********   Private  ***************/
        private static bool DeleteSource(string Source)
        {
            try
            {
                if (EventLog.SourceExists(Source))
                {
                    string Log = EventLog.LogNameFromSourceName(Source, ".");
                    // When the source has the log's own name it is not deleted separately; the log
                    // itself is then deleted with all its entries.
                    if (Log != Source)
                        EventLog.DeleteEventSource(Source);
                    EventLog.Delete(Log);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        private static bool ClearLog(string Log)
        {
            try
            {
                EventLog thisEvent = new EventLog();

                thisEvent.Log = Log;
                // Removes every entry in the log, whatever its source.
                thisEvent.Clear();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Once set, file logging stays on for the process; a later call only switches the target
        /// file.
        /// </summary>
        public static void SetFileLog(String sFileLog)
        {
            _fileLog = sFileLog;
            _enableFileLog = true;
        }


        private static bool ScriviMessaggioSuFile(String message)
        {
            // Reports success when file logging is off, so having no file is not an error.
            if (_enableFileLog == false) return true;

            try
            {
                using (StreamWriter sw = new StreamWriter(_fileLog, true))
                {
                    // A line is "#", today's date at midnight, "|", the hour 0 to 23, "| " and the
                    // text; the date format follows the current culture.
                    String messaggio = "#" + DateTime.Now.Date + "|" + DateTime.Now.Hour +
                                        "| " + message;
                    sw.WriteLine(messaggio);
                    sw.Flush();

                    sw.Close();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
