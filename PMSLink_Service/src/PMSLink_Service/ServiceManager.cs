/*
 * Carries out install, uninstall, start, stop and restart of the service whose name comes from the
 * resource library, dispatching each command through a table of handlers. Each handler first calls
 * IsServiceInstalled, which probes the service controller, so a command that has nothing to do
 * returns quietly. Failures are written to the event log and not rethrown, though start and stop
 * catch only InvalidOperationException. The handlers are virtual, so a subclass can replace single
 * steps.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.ServiceProcess;

namespace PMSLink_Service
{
	public class ServiceManager
	{
        bool TimeBombEnable = false;

		/// <summary>
		/// Filled in the constructor; a command without an entry, such as Unknown, is ignored by
		/// RunCommand.
		/// </summary>
		private Dictionary<ServiceManagerCommand, MyAction> _commands;
        protected string _serviceName;

        private bool m_bIsPMSLinkRegisterdWriteLog = true;

		public ServiceManager()
		{
            // Set here as well, so a ServiceManager created outside Program.Main reads the same
            // resource section before the name is fetched.
            PMSLinkLibrary.clsResourcePMSLink.SectionIni = "PMSLink";
		    _serviceName = CommonPMSLink.GetServiceName();
			InitializeCommands();
		}

		private void InitializeCommands()
		{
			_commands = new Dictionary<ServiceManagerCommand, MyAction>();
			_commands.Add(ServiceManagerCommand.Install, InstallService);
			_commands.Add(ServiceManagerCommand.UnInstall, UninstallService);
			_commands.Add(ServiceManagerCommand.Start, StartService);
			_commands.Add(ServiceManagerCommand.Stop, StopService);
			_commands.Add(ServiceManagerCommand.Restart, RestartService);
		}

		public void RunCommand(ServiceManagerCommand command)
		{
			if (_commands.ContainsKey(command))
			{
				_commands[command]();
			}
		}

		public virtual bool IsServiceInstalled()
		{
			using (ServiceController controller = new ServiceController(_serviceName))
			{
				try
				{
                    // Reading Status queries the service; it throws InvalidOperationException when
                    // no service has this name, and that is taken to mean not installed.
                    ServiceControllerStatus status = controller.Status;
				}
				catch (InvalidOperationException)
				{
					return false;
				}
				catch (Exception e)
				{
					PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_ISSERVICEINSTALLEDERROR") + e.ToString(), System.Diagnostics.EventLogEntryType.Error);
					return false;
				}

                return true;
			}
		}

		public bool IsServiceRunning()
		{
			using (ServiceController controller = new ServiceController(_serviceName))
			{
				if (!IsServiceInstalled())
				{
					return false;
                }
                return (controller.Status == ServiceControllerStatus.Running);
			}
		}

		protected virtual void InstallService()
		{
			if (IsServiceInstalled())
			{
				return;
			}

			try
			{
				// Install and Commit share this state, so Commit can complete what Install
				// recorded.
				IDictionary savedState = new System.Collections.Hashtable();
				AssemblyInstaller myInstaller = CommonPMSLink.GetAssemblyInstaller();
				myInstaller.Install(savedState);
				myInstaller.Commit(savedState);
			}
			catch (Exception e)
			{
				PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_INSTALLSERVICEERROR") + e.ToString(), System.Diagnostics.EventLogEntryType.Error);
			}
		}

		protected virtual void UninstallService()
		{
			if (!IsServiceInstalled())
			{
				return;
			}

			try
			{
				IDictionary savedState = new System.Collections.Hashtable();
				savedState.Clear();

				AssemblyInstaller myInstaller = CommonPMSLink.GetAssemblyInstaller();
				// Commit belongs to an install only; after an uninstall it finds no install state.
				myInstaller.Uninstall(savedState);


			}
			catch (Exception e)
			{
				PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_UNINSTALLSERVICEERROR") + e.ToString(), System.Diagnostics.EventLogEntryType.Error);
			}

		}

		protected virtual void StartService()
		{
			try
			{
				if (!IsServiceInstalled())
				{
					return;
				}
				using (ServiceController controller = new ServiceController(_serviceName))
				{
					// Only a Stopped service is started; one that is starting, pausing or already
					// running is left alone, and Start does not wait for it to run.
					if (controller.Status == ServiceControllerStatus.Stopped)
					{
						controller.Start();
					}
				}
			}
			catch (InvalidOperationException e)
			{
				PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_STARTSERVICEERROR") + e.ToString(), System.Diagnostics.EventLogEntryType.Error);
			}
		}

		protected virtual void StopService()
		{
			try
			{
				if (!IsServiceInstalled())
				{
					return;
				}

				using (ServiceController controller = new ServiceController(_serviceName))
				{
					// Stop is requested only for a running service; WaitForStatus has no timeout,
					// so this blocks until the service reports Stopped.
					if (controller.Status != ServiceControllerStatus.Running)
					{
						return;
					}
					controller.Stop();
					controller.WaitForStatus(ServiceControllerStatus.Stopped);
				}
			}
			catch (InvalidOperationException e)
			{
                PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_STOPSERVICEERROR") + e.ToString(), System.Diagnostics.EventLogEntryType.Error);
			}
		}

		protected virtual void RestartService()
		{
			// StopService waits for Stopped, so StartService then finds Stopped and starts the
			// service again; if the service was not running, this only starts it.
			StopService();
			StartService();
		}
	}
}
