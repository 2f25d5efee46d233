// Stand-in for the Windows installer framework (System.Configuration.Install.Installer and
// AssemblyInstaller), compiled into PMSLink_Service.exe only when not building on Windows: Mono's
// own classes run nothing. A type in the compilation wins over the referenced one (warning
// CS0436). Only the members that the service's files call are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace System.Configuration.Install
{
    /// <summary>
    /// Runs its own hooks around its child installers, which share its context.
    /// </summary>
    public class Installer
    {
        private List<Installer> _installers = new List<Installer>();

        public InstallContext Context { get; set; }

        public List<Installer> Installers
        {
            get { return _installers; }
        }

        public virtual void Install(IDictionary stateSaver)
        {
            OnBeforeInstall(stateSaver);
            foreach (Installer oInstaller in _installers)
            {
                oInstaller.Context = Context;
                oInstaller.Install(stateSaver);
            }
            OnAfterInstall(stateSaver);
        }

        public virtual void Uninstall(IDictionary savedState)
        {
            OnBeforeUninstall(savedState);
            foreach (Installer oInstaller in _installers)
            {
                oInstaller.Context = Context;
                oInstaller.Uninstall(savedState);
            }
            OnAfterUninstall(savedState);
        }

        public virtual void Commit(IDictionary savedState)
        {
        }

        protected virtual void OnBeforeInstall(IDictionary savedState)
        {
        }

        protected virtual void OnAfterInstall(IDictionary savedState)
        {
        }

        protected virtual void OnBeforeUninstall(IDictionary savedState)
        {
        }

        protected virtual void OnAfterUninstall(IDictionary savedState)
        {
        }
    }

    /// <summary>
    /// Loads the assembly at Path and runs each of its [RunInstaller(true)] installers, with the
    /// assembly's path in the context as "assemblypath".
    /// </summary>
    public class AssemblyInstaller : Installer
    {
        public string Path { get; set; }
        public bool UseNewContext { get; set; }

        public override void Install(IDictionary stateSaver)
        {
            LoadInstallers();
            base.Install(stateSaver);
        }

        public override void Uninstall(IDictionary savedState)
        {
            LoadInstallers();
            base.Uninstall(savedState);
        }

        private void LoadInstallers()
        {
            Context = new InstallContext();
            Context.Parameters["assemblypath"] = Path;
            Installers.Clear();
            foreach (Type oType in Assembly.LoadFrom(Path).GetTypes())
            {
                RunInstallerAttribute oRun = (RunInstallerAttribute)Attribute.GetCustomAttribute(oType, typeof(RunInstallerAttribute));
                if (oRun != null && oRun.RunInstaller && typeof(Installer).IsAssignableFrom(oType))
                {
                    Installers.Add((Installer)Activator.CreateInstance(oType));
                }
            }
        }
    }
}
