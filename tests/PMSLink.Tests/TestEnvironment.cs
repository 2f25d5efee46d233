using System;
using System.IO;
using System.Windows.Forms;
using PMSLinkLibrary;

namespace PMSLink.Tests
{
    /// <summary>
    /// The test host runs from the SDK's folder, so resource strings are pointed at the test
    /// output, and the files the link keeps beside its program are cleared between tests.
    /// </summary>
    internal static class TestEnvironment
    {
        public static readonly string OutputDir = Path.GetDirectoryName(typeof(TestEnvironment).Assembly.Location);

        /// <summary>
        /// The database of the ODBC data source "PMSLinkCalls" that the tests name.
        /// </summary>
        public static readonly string DataSourceDatabase = Path.Combine(OutputDir, "calls-dsn.db");

        static TestEnvironment()
        {
            // unixODBC reads its data sources once, at its first use in the process.
            string sOdbcIni = Path.Combine(OutputDir, "odbc-test.ini");
            File.WriteAllText(sOdbcIni, "[PMSLinkCalls]\nDriver=SQLite3\nDatabase=" + DataSourceDatabase + "\n");
            Environment.SetEnvironmentVariable("ODBCINI", sOdbcIni);
        }

        public static void Init()
        {
            clsResourcePMSLink.ResourcePath = OutputDir;
        }

        /// <summary>
        /// The path the program builds for a file beside itself.
        /// </summary>
        public static string BesideProgram(string sFileName)
        {
            return Application.StartupPath + "\\" + sFileName;
        }

        public static void ClearSettings()
        {
            Init();
            File.Delete(PMSLink_Settings.ConfigFullPath);
        }

        /// <summary>
        /// Removes the saved commands, saved wake-up results and room history of earlier links.
        /// </summary>
        public static void ClearLinkFiles()
        {
            Init();
            File.Delete(BesideProgram("GarlaVelCommandList.xml"));
            File.Delete(BesideProgram("WakeUpResultList.xml"));
            File.Delete(BesideProgram("FidelioHistoryRoomCheckIn.xml"));
        }

        /// <summary>
        /// Sets up and starts the link as TheService.LoadConfig does, on 127.0.0.1.
        /// </summary>
        public static ProtocolsManager StartLink(bool bGeneric, int iPmsPort, int iGarlaVelPort, bool bFidelioOwnCallCharge = false, string sAccessDatabase = null, string sSqlDsn = null)
        {
            ProtocolsManager oManager = new ProtocolsManager();
            oManager.SetAsGenericPMSLink = bGeneric;
            oManager.InitGarlaVel("127.0.0.1", iGarlaVelPort);
            if (!bGeneric)
            {
                oManager.InitFidelio("127.0.0.1", iPmsPort, bFidelioOwnCallCharge);
            }
            else
            {
                oManager.InitGenericPMSLink("127.0.0.1", iPmsPort);
            }
            if (sAccessDatabase != null)
            {
                oManager.CreateConnectionString_Access(sAccessDatabase);
            }
            if (sSqlDsn != null)
            {
                oManager.CreateConnectionString_SQL(sSqlDsn, "localhost", "blues", "secret");
            }
            oManager.StartManager(true);
            return oManager;
        }
    }
}
