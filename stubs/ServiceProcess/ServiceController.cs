// Stand-in for the Windows service control manager client (System.ServiceProcess.
// ServiceController), compiled into PMSLink_Service.exe only when not building on Windows: Mono's
// own class throws NotImplementedException. A service is installed when ServiceInstaller has
// recorded it in the registry; Start runs its ImagePath under mono-service with a lock file,
// Status is Running while the process named in that lock file lives, Stop sends it SIGTERM. As the
// Windows service manager starts a service's own program, so that Application.StartupPath is the
// program's folder, the mono-service host is run from a copy beside the program. Only the members
// that the service's files call are here.
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    public class ServiceController : IDisposable
    {
        private string _serviceName;

        public ServiceController(string name)
        {
            _serviceName = name;
        }

        private string LockFile
        {
            get { return Path.Combine(Path.GetTempPath(), _serviceName + ".service.lock"); }
        }

        /// <summary>
        /// Throws InvalidOperationException for a service that is not installed.
        /// </summary>
        public ServiceControllerStatus Status
        {
            get
            {
                ImagePath();
                return ProcessId() > 0 ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
            }
        }

        public void Start()
        {
            string sImagePath = ImagePath();
            // Left by a host that ended without stopping, it would keep mono-service from starting.
            File.Delete(LockFile);
            string sHost = Path.Combine(Path.GetDirectoryName(sImagePath), "mono-service.exe");
            if (!File.Exists(sHost))
            {
                File.Copy(Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "mono-service.exe"), sHost);
            }
            // As the mono-service script does: in the background, without input or output.
            string sCommand = string.Format("exec mono '{0}' -l:'{1}' '{2}' </dev/null >/dev/null 2>&1 &", sHost, LockFile, sImagePath);
            ProcessStartInfo oInfo = new ProcessStartInfo("sh", "-c \"" + sCommand + "\"");
            oInfo.UseShellExecute = false;
            oInfo.WorkingDirectory = Path.GetDirectoryName(sImagePath);
            using (Process oProcess = Process.Start(oInfo))
            {
                oProcess.WaitForExit();
            }
        }

        public void Stop()
        {
            int iPid = ProcessId();
            if (iPid > 0)
            {
                using (Process oKill = Process.Start("kill", "-TERM " + iPid))
                {
                    oKill.WaitForExit();
                }
            }
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            while (Status != desiredStatus)
            {
                Thread.Sleep(250);
            }
        }

        public void Dispose()
        {
        }

        private string ImagePath()
        {
            using (RegistryKey oKey = Registry.LocalMachine.OpenSubKey(ServiceInstaller.ServicesKey + _serviceName))
            {
                object oPath = oKey == null ? null : oKey.GetValue("ImagePath");
                if (oPath == null)
                {
                    throw new InvalidOperationException("Service " + _serviceName + " was not found on computer '.'.");
                }
                return (string)oPath;
            }
        }

        /// <summary>
        /// The process named in the lock file while it lives, else 0.
        /// </summary>
        private int ProcessId()
        {
            int iPid;
            if (!File.Exists(LockFile) || !int.TryParse(File.ReadAllText(LockFile).Trim(), out iPid))
            {
                return 0;
            }
            return Directory.Exists("/proc/" + iPid) ? iPid : 0;
        }
    }
}
