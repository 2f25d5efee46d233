// Stand-in for the Windows service installers (System.ServiceProcess.ServiceInstaller and
// ServiceProcessInstaller), compiled into PMSLink_Service.exe only when not building on Windows.
// ServiceInstaller records the service as Windows does, under
// HKLM\SYSTEM\CurrentControlSet\Services\<name> with its ImagePath (Mono keeps the registry in
// files), and removes that key on uninstall. Only the members that the service's files call are
// here.
using System.Collections;
using System.Configuration.Install;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    public class ServiceProcessInstaller : Installer
    {
        public ServiceAccount Account { get; set; }
    }

    public class ServiceInstaller : Installer
    {
        internal const string ServicesKey = @"SYSTEM\CurrentControlSet\Services\";

        public string ServiceName { get; set; }
        public string Description { get; set; }
        public ServiceStartMode StartType { get; set; }

        public override void Install(IDictionary stateSaver)
        {
            using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(ServicesKey + ServiceName))
            {
                oKey.SetValue("ImagePath", Context.Parameters["assemblypath"]);
            }
            base.Install(stateSaver);
        }

        public override void Uninstall(IDictionary savedState)
        {
            Registry.LocalMachine.DeleteSubKeyTree(ServicesKey + ServiceName, false);
            base.Uninstall(savedState);
        }
    }
}
