/*
 * Describes how the service is registered: a service installer with the name and description from
 * the resources and automatic start, and a process installer that runs it under LocalSystem. The
 * constructor points the resource library at the assembly's own folder before those strings are
 * read. After install and after uninstall, a message is written to the event log.
 */
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Configuration.Install;

using System.ServiceProcess;

namespace PMSLink_Service
{
	/// <summary>
	/// RunInstaller(true) lets install tools discover this class. ServiceManager runs it through
	/// CommonPMSLink.GetAssemblyInstaller.
	/// </summary>
	[RunInstaller(true)]
    public class TheInstaller
        : System.Configuration.Install.Installer
    {
        private ServiceInstaller _myServiceInstaller;
        private ServiceProcessInstaller _myProcessInstaller;
        
        
        public TheInstaller()
		{
            // Must come before SetProcessService, which reads the name and description from the
            // resources.
            PMSLinkLibrary.clsResourcePMSLink.ResourcePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            SetProcessService();
		}

        public void SetProcessService()
        {
            _myProcessInstaller = new ServiceProcessInstaller();
            _myServiceInstaller = new ServiceInstaller();
            
            _myProcessInstaller.Account = ServiceAccount.LocalSystem;
            _myServiceInstaller.StartType = ServiceStartMode.Automatic;            
            // ServiceManager finds the installed service by CommonPMSLink.GetServiceName, which
            // reads this same key, so the two names agree.
            _myServiceInstaller.ServiceName = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_SERVICENAME");
            _myServiceInstaller.Description = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_SERVICEDESCRIPTION");
            
            // Added as child installers, so Install and Uninstall on this class run both of them.
            Installers.Add(_myServiceInstaller);
            Installers.Add(_myProcessInstaller);
        }

        protected override void OnBeforeInstall(System.Collections.IDictionary savedState)
		{
            base.OnBeforeInstall(savedState);
		}
        
        protected override void OnAfterInstall(System.Collections.IDictionary savedState)
        {
            base.OnAfterInstall(savedState);
            
            // Runs after the base step and the child installers have finished, so the message
            // follows a completed registration.
            PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_ONAFTERINSTALL"));
        }


        
		#region Uninstall
        protected override void OnBeforeUninstall(System.Collections.IDictionary savedState)
        {
            base.OnBeforeUninstall(savedState);
        }

        protected override void OnAfterUninstall(System.Collections.IDictionary savedState)
        {
            base.OnAfterUninstall(savedState);

            // Logged only after the base uninstall step has returned without throwing.
            PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_ONAFTERUNINSTALL"));
        }
		#endregion


    }
}
