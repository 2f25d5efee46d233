/*
 * Supplies the service's name and description from the resource library and builds an
 * AssemblyInstaller aimed at the running executable. ServiceManager uses these to install and
 * control the service, and the installer class reads the same resource key for the name.
 */
using System.Text;

using System.Configuration.Install;
using System.Diagnostics;
using System.Windows.Forms;

namespace PMSLink_Service
{
    class CommonPMSLink
    {
        /// <summary>
        /// Read once, when the class is first used; its FileName is the path of the running
        /// executable.
        /// </summary>
        static FileVersionInfo _fvi = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);

        public static string GetServiceName()
        {
            return PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_SERVICENAME");
        }

        public static AssemblyInstaller GetAssemblyInstaller()
        {
            AssemblyInstaller installer = new AssemblyInstaller();

            installer.Path = _fvi.FileName;
            installer.UseNewContext = true;


            return installer;
        }
        internal static string GetServiceDescription()
        {
            return PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_SERVICEDESCRIPTION");
        }
    }
}
