/*
 * Runs the service executable through mono as a separate process with command-line switches, then
 * checks what it printed and its effects through ServiceManager, the "Zenvilix" event log and the
 * registry. RunService reads all output before waiting for exit, so a full output pipe cannot
 * stall the wait. WaitFor polls a condition, because the service writes its log entries while the
 * test keeps running. The start test changes settings and the registry, and uninstalls in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using PMSLink_Service;
using PMSLinkLibrary;
using Xunit;

namespace PMSLink.Tests
{
    /// <summary>
    /// The service program, run as a user runs it, with its own switches.
    /// </summary>
    public class ServiceTests
    {
        public ServiceTests()
        {
            // xUnit creates a new instance for each test, so Init runs before every test.
            TestEnvironment.Init();
        }

        internal static string RunService(string sArguments)
        {
            // Only the executable path is quoted, so a space in the output directory keeps it one
            // argument; sArguments passes unquoted, so "-install -start" arrives as two switches.
            ProcessStartInfo oInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(TestEnvironment.OutputDir, "PMSLink_Service.exe") + "\" " + sArguments);
            oInfo.UseShellExecute = false;
            oInfo.RedirectStandardInput = true;
            oInfo.RedirectStandardOutput = true;
            using (Process oProcess = Process.Start(oInfo))
            {
                // Closing input at once gives the program end-of-input if it reads from the
                // console.
                oProcess.StandardInput.Close();
                string sOutput = oProcess.StandardOutput.ReadToEnd();
                // WaitForExit returns false after 60 s, which fails the test instead of letting it
                // hang.
                Assert.True(oProcess.WaitForExit(60000));
                return sOutput;
            }
        }

        internal static string[] EventLogMessages()
        {
            using (EventLog oLog = new EventLog("Zenvilix"))
            {
                return oLog.Entries.Cast<EventLogEntry>().Select(e => e.Message).ToArray();
            }
        }

        internal static bool WaitFor(Func<bool> fCondition, int iSeconds)
        {
            DateTime dEnd = DateTime.Now.AddSeconds(iSeconds);
            // The condition is always tried at least once, even when iSeconds is 0; with 30 s that
            // is about 150 tries at 200 ms apart.
            while (!Try(fCondition))
            {
                if (DateTime.Now > dEnd)
                {
                    return false;
                }
                Thread.Sleep(200);
            }
            return true;
        }

        /// <summary>
        /// False also when the condition throws, as reading the event log may while it is written.
        /// </summary>
        private static bool Try(Func<bool> fCondition)
        {
            try
            {
                return fCondition();
            }
            catch (Exception)
            {
                return false;
            }
        }

        [Fact]
        public void InstallAndUninstallSwitches()
        {
            ServiceManager oManager = new ServiceManager();
            // Uninstalling first gives a known starting state, whatever an earlier run left
            // behind.
            RunService("-uninstall");
            Assert.False(oManager.IsServiceInstalled());

            RunService("-install");
            Assert.True(oManager.IsServiceInstalled());
            // Installing alone leaves the service stopped.
            Assert.False(oManager.IsServiceRunning());

            RunService("-uninstall");
            Assert.False(oManager.IsServiceInstalled());
        }

        [Fact]
        public void UnknownSwitchOrTwoSwitchesPrintUsage()
        {
            Assert.Contains("PMSLink_Service.exe -install", RunService("-bogus"));
            Assert.Contains(clsResourcePMSLink.GetString("IDS_LOG_SERVICEUSAGE"), RunService("-install -start"));
        }

        [Fact]
        public void StartWithoutLicenceStopsTheService()
        {
            TestEnvironment.ClearSettings();
            PMSLink_Settings.Fidelio_IP = "127.0.0.1";
            PMSLink_Settings.Fidelio_Port = "1";
            // A port above 32767 is a port too.
            PMSLink_Settings.GarlaVel_Port = "40001";
            PMSLinkEventLog.ClearLog();
            using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(@"Software\ZENVILIX\PMSLINK"))
            {
                // This leftover Serial value must be emptied when the start fails, as checked
                // below.
                oKey.SetValue("Serial", "left from before");
            }
            RunService("-install");
            try
            {
                RunService("-start");
                string sStopped = clsResourcePMSLink.GetString("IDS_LOG_ONSTOP");
                Assert.True(WaitFor(() => EventLogMessages().Any(m => m.Contains(sStopped)), 30));
                // Its process ends once OnStop has sent LinkEnd and waited 3 s.
                Assert.True(WaitFor(() => !new ServiceManager().IsServiceRunning(), 10));

                string[] lstMessages = EventLogMessages();
                Assert.Contains(lstMessages, m => m.Contains(clsResourcePMSLink.GetString("IDS_LOG_ONSTART")));
                // The start message reports both endpoints with the configured host and ports.
                Assert.Contains(lstMessages, m => m.Contains("Fidelio 127.0.0.1:1, GarlaVel 127.0.0.1:40001"));
                Assert.Contains(lstMessages, m => m.Contains(clsResourcePMSLink.GetString("IDS_LOG_PMSLINKPROTECTIONERROR")));
                using (RegistryKey oKey = Registry.LocalMachine.OpenSubKey(@"Software\ZENVILIX\PMSLINK"))
                {
                    Assert.Equal(string.Empty, oKey.GetValue("Serial"));
                }
            }
            finally
            {
                // These run even after a failed assertion, so later tests find no leftover
                // service.
                RunService("-stop");
                RunService("-uninstall");
            }
        }
    }
}
