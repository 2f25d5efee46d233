// Stand-in for the Windows service control manager's handling of a service that stops itself,
// compiled into PMSLink_Service.exe only when not building on Windows. Under mono-service,
// ServiceBase.Stop runs OnStop but the host process goes on, and with it the link that OnStop
// does not end; the Windows service manager ends a service's process once its only service has
// stopped. So Stop here runs the real Stop, then ends the process. A type in the compilation wins
// over the referenced one (warning CS0436); the real ServiceBase is reached through the alias
// ServiceProcessDll.
extern alias ServiceProcessDll;

namespace System.ServiceProcess
{
    public class ServiceBase : ServiceProcessDll::System.ServiceProcess.ServiceBase
    {
        public new void Stop()
        {
            base.Stop();
            Environment.Exit(0);
        }
    }
}
