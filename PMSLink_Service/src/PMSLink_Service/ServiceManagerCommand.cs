/*
 * Declares the commands a service manager can carry out, plus a delegate type for parameterless
 * void actions.
 */
using System.ServiceProcess;
using Microsoft.Win32;
using System.Configuration.Install;
using System.Windows.Forms;
using PMSLinkLibrary;

namespace PMSLink_Service
{
    public enum ServiceManagerCommand
    {
        /// <summary>
        /// As the first member, this is zero, the default of any unset command.
        /// </summary>
        Unknown,
        Application,
        Install,
        UnInstall,
        Start,
        Stop,
        Restart,
        Pause
    }

    public delegate void MyAction();
}
