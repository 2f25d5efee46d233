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
    }
}
