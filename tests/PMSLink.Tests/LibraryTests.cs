/*
 * Checks the shared library on its own: resource strings looked up by key, settings that are
 * written, read back or fall back to defaults, and the file logger.
 */
using System;
using System.IO;
using PMSLinkLibrary;
using Xunit;

namespace PMSLink.Tests
{
    public class LibraryTests
    {
        public LibraryTests()
        {
            // Runs for each test, because xUnit makes a new instance for every test.
            TestEnvironment.Init();
        }

        [Fact]
        public void GetStringReadsResourceFile()
        {
            Assert.Equal("PMSLink", clsResourcePMSLink.GetString("IDS_LOG_SERVICENAME"));
            // Quoted values keep their blanks, and \n becomes a line feed.
            Assert.Equal(" Error: ", clsResourcePMSLink.GetString("IDS_LOG_ERROR_DESCRIPTION"));
            Assert.Contains("\n", clsResourcePMSLink.GetString("IDS_LOG_PMSLINKPROTECTIONERROR"));
            // An unknown key gives an empty string and does not throw.
            Assert.Equal("", clsResourcePMSLink.GetString("IDS_NO_SUCH_KEY"));
        }

        [Fact]
        public void SettingsWrittenReadBackAndAbsentKeysGiveDefaults()
        {
            // After clearing, every setting reads its default. IsSelectionTypeNecessary is true
            // while no connection type is stored.
            TestEnvironment.ClearSettings();
            Assert.Equal("5009", PMSLink_Settings.Fidelio_Port);
            Assert.Equal(-1, PMSLink_Settings.MaxIpkid);
            Assert.True(PMSLink_Settings.ConnectToRecorder);
            Assert.True(PMSLink_Settings.IsSelectionTypeNecessary);

            PMSLink_Settings.Fidelio_IP = "127.0.0.5";
            PMSLink_Settings.MaxIpkid = 12345;
            PMSLink_Settings.ConnectToRecorder = false;
            // Storing any connection type makes IsSelectionTypeNecessary false.
            PMSLink_Settings.IsPMSGenericMode = false;
            // A second write to the same key replaces the first one.
            PMSLink_Settings.Fidelio_IP = "127.0.0.6";

            Assert.Equal("127.0.0.6", PMSLink_Settings.Fidelio_IP);
            Assert.Equal(12345, PMSLink_Settings.MaxIpkid);
            Assert.False(PMSLink_Settings.ConnectToRecorder);
            Assert.False(PMSLink_Settings.IsSelectionTypeNecessary);
            // A key that was never written still reads its default.
            Assert.Equal("2550", PMSLink_Settings.GarlaVel_Port);
        }

        [Fact]
        public void FileLogWritesMessageAndException()
        {
            string sFile = Path.Combine(TestEnvironment.OutputDir, "filelog-test.log");
            File.Delete(sFile);
            PmsLinkFileLog oLog = new PmsLinkFileLog(sFile);
            // A second logger, on another file, leaves the first one on its own.
            new PmsLinkFileLog(Path.Combine(TestEnvironment.OutputDir, "filelog-other.log"));
            ((ZenvilixLibrary.ILog)oLog).WriteLog("first message");
            // LogException returns true after it writes the exception's message to the file.
            Assert.True(oLog.LogException(new InvalidOperationException("broken link")));

            string sText = File.ReadAllText(sFile);
            Assert.Contains("first message", sText);
            Assert.Contains("broken link", sText);
        }
    }
}
