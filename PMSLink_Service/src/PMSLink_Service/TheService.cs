/*
 * Runs the link as a Windows service. OnStart logs the start, reads every setting, and sets up the
 * protocol manager with the transport, the hotel-system link and the database connection before
 * starting it. It then checks the licence and writes the result to the registry, stopping the
 * service when the check fails. A trial licence also starts an hourly timer that repeats the
 * check. The flag m_bIsPMSLinkRegisterdWriteLog, shared by the first check and the timer, limits
 * the detailed licence messages to the first check.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.ServiceProcess;
using System.Timers;
using System.Windows.Forms;

using System.Configuration.Install;
using System.Collections.Generic;

using Microsoft.Win32;

namespace PMSLink_Service
{
    public class TheService : ServiceBase
    {
        #region Members & Constructors

        //The PMSLink framework
        PMSLinkLibrary.ProtocolsManager _protocolmanager;

        System.Windows.Forms.Timer timerTrialCheck = new System.Windows.Forms.Timer();
        #endregion

        /// <summary>
        /// True until the first licence check finishes, whatever its outcome. While it is true,
        /// each step of the check is written to the log; afterwards only the final protection error
        /// is logged.
        /// </summary>
        private bool m_bIsPMSLinkRegisterdWriteLog = true;


		public TheService()
        {
            _protocolmanager = new PMSLinkLibrary.ProtocolsManager();

			// 3600000 ms is one hour between rechecks while on trial.
			timerTrialCheck.Interval = 3600000; 
			timerTrialCheck.Tick += new System.EventHandler(timerTrialCheck_Tick);
		}


        //          initializations
        private void InitializeComponent()
        {
            PMSLinkLibrary.clsResourcePMSLink.SectionIni = "PMSLink";
        }

        //
        //OnStart:  -> Loads the configuration and attempts to connect to the GarlaVel
        //          -> Checks the licence and stores it in the registry
        //              
        protected override void OnStart(string[] args)
        {
            PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_ONSTART"));

            PMSLinkLibrary.PMSLinkEventLog.SetProperties();
            // The configuration is loaded and the manager started before the licence is checked,
            // so the links are already running when a failed check stops the service.
            LoadConfig();

            //********** Memorizzo nel registro la licenza
            RegistryKey regKey = Registry.LocalMachine.CreateSubKey(@"Software\ZENVILIX\PMSLINK");

            string strPMSLinkError = "";
            // On failure the stored serial is cleared before stopping, so readers of the key see
            // an empty value rather than an earlier serial.
            if (!IsPMSLinkRegisterd(out strPMSLinkError, true))
            {
                regKey.SetValue("Serial", string.Empty);
                regKey.Flush();
                regKey.Close();
                this.Stop();
                return;
            }

            // The value stored is the module serial from IsPMSLink or, on a trial, the number of
            // days left as text: 12 remaining days are stored as "12".
            regKey.SetValue("Serial", strPMSLinkError);
            regKey.Flush();
            regKey.Close();

        }

		/// <summary>
		/// Returns true when the licence manager reports a registered base product with the add-on
		/// module present, or an unregistered one with trial days left. Every other path returns
		/// false and logs the protection error.
		/// </summary>
		private bool IsPMSLinkRegisterd(out string PMSLinkSerial, bool bShowMessage)
		{
			bool bRetStatus = false;
			PMSLinkSerial = string.Empty;

			// The timer is stopped on every check and restarted only on the successful trial path,
			// so it runs only while a trial is active.
			timerTrialCheck.Stop();

            RegistrazioneBluesPro.GestoreLicenzeNet GestoreLicenze = new RegistrazioneBluesPro.GestoreLicenzeNet();
			string StrError_PMSLink = "";
			GestoreLicenze.ControlloProtezioneBlues(true, ref StrError_PMSLink);

            if (GestoreLicenze.IsBluesRegistrato)
            {
                if (m_bIsPMSLinkRegisterdWriteLog)
                    PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_REGISTRATOCODICESERIALE") + GestoreLicenze.SerialeBlues, 
                        System.Diagnostics.EventLogEntryType.SuccessAudit);

				// A failed CaricaLicenze and an empty add-on list log the same message, and both
				// end in false.
				if (GestoreLicenze.CaricaLicenze(String.Empty))
				{
					List<string> ListaSeriali = GestoreLicenze.ListaSerialiModuliAggiuntivi();
					if (ListaSeriali.Count > 0)
					{
						// Only here does the out parameter receive a serial; on the other
						// registered paths it stays empty.
						if (GestoreLicenze.IsPMSLink(out PMSLinkSerial))
						{
							if (m_bIsPMSLinkRegisterdWriteLog)
								PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_MODULOAGGIUNTIVOPMSLINKPRESENTE"),
									System.Diagnostics.EventLogEntryType.SuccessAudit);

							m_bIsPMSLinkRegisterdWriteLog = false;
							bRetStatus = true;
						}
						else
						{
							if (m_bIsPMSLinkRegisterdWriteLog)
								PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_MODULOAGGIUNTIVOPMSLINKNONPRESENTE"),
									System.Diagnostics.EventLogEntryType.Error);
						}
					}
					else
					{
						if (m_bIsPMSLinkRegisterdWriteLog)
							PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_MODULIAGGIUNTIVINONTROVATI"),
								System.Diagnostics.EventLogEntryType.Error);
					}
				}
				else
				{
					if (m_bIsPMSLinkRegisterdWriteLog)
						PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_MODULIAGGIUNTIVINONTROVATI"),
							System.Diagnostics.EventLogEntryType.Error);
				}
			}
			else
			{
				if (m_bIsPMSLinkRegisterdWriteLog)
					PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_BLUESTRIALVERSION"),
						System.Diagnostics.EventLogEntryType.Information);

				// Zero or negative days left fall through to false, and the timer stays stopped.
				if (GestoreLicenze.GiorniTrialMancanti > 0) {
					bRetStatus = true;
					PMSLinkSerial = string.Format("{0}", GestoreLicenze.GiorniTrialMancanti);
					m_bIsPMSLinkRegisterdWriteLog = false;

					timerTrialCheck.Start();
				}
			}

			// A failing recheck from the timer logs this error once and leaves the timer stopped,
			// so no further checks follow.
			if (!bRetStatus) {
				PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_PMSLINKPROTECTIONERROR"),
					System.Diagnostics.EventLogEntryType.Error);
				m_bIsPMSLinkRegisterdWriteLog = false;

            }
			return bRetStatus;
		}

		#region TrialCheck

		void timerTrialCheck_Tick(object sender, EventArgs e)
		{
			string StrError_PMSLink = "";
			// Only the timer and the log react to the outcome; the service is not stopped from
			// here.
			IsPMSLinkRegisterd(out StrError_PMSLink, false);
		}
		#endregion


        internal void LoadConfig()
        {
            string sFidelioIP = PMSLinkLibrary.PMSLink_Settings.Fidelio_IP;
            // A port setting that cannot be converted makes Convert.ToInt32 throw, which ends
            // LoadConfig and OnStart before the licence check.
            int iFidelioPort = Convert.ToInt32(PMSLinkLibrary.PMSLink_Settings.Fidelio_Port);
            bool bFidelioAddCharge = PMSLinkLibrary.PMSLink_Settings.FidelioOwnCallCharge;

            string sGarlaVelIP = PMSLinkLibrary.PMSLink_Settings.GarlaVel_IP;
            int iGarlaVelPort = Convert.ToInt32(PMSLinkLibrary.PMSLink_Settings.GarlaVel_Port);

            bool IsDataBaseAccessMode = PMSLinkLibrary.PMSLink_Settings.IsDataBaseAccess;

            string strAccessPath = PMSLinkLibrary.PMSLink_Settings.DataBase_AccessPath;
            string sSql_PcName = PMSLinkLibrary.PMSLink_Settings.DataBase_SQL_PcName;
            string sSql_Pwd = PMSLinkLibrary.PMSLink_Settings.DataBase_SQL_Pwd;
            string sSql_User = PMSLinkLibrary.PMSLink_Settings.DataBase_SQL_User;
            string sSql_Dns_Name = PMSLinkLibrary.PMSLink_Settings.DataBase_SQL_DnsName;

            string sConfigFullPath = PMSLinkLibrary.PMSLink_Settings.ConfigFullPath;


            string sGenericIP = PMSLinkLibrary.PMSLink_Settings.GenericLink_IP;
            int iGenericPort = Convert.ToInt32(PMSLinkLibrary.PMSLink_Settings.GenericLink_Port);

            bool bConnectToRecorder = PMSLinkLibrary.PMSLink_Settings.ConnectToRecorder;

            // The mode read here decides both the log template and whether InitFidelio or
            // InitGenericPMSLink sets up the link.
            _protocolmanager.SetAsGenericPMSLink = PMSLinkLibrary.PMSLink_Settings.IsPMSGenericMode;

            string sLogInfo = "";
            if (_protocolmanager.SetAsGenericPMSLink)
            {
                // Both templates receive the same eleven arguments in the same order, with "****"
                // in place of the password, so this message does not carry it.
                sLogInfo = string.Format(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_LOADCONFIG_GENERIC"), sGenericIP,
                        iGenericPort, sGarlaVelIP, iGarlaVelPort, IsDataBaseAccessMode,
                        strAccessPath, sSql_PcName, sSql_Dns_Name, sSql_User, "****", sConfigFullPath);
            }
            else
            {
                sLogInfo = string.Format(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_LOADCONFIG"), sFidelioIP,
                        iFidelioPort, sGarlaVelIP, iGarlaVelPort, IsDataBaseAccessMode,
                        strAccessPath, sSql_PcName, sSql_Dns_Name, sSql_User, "****", sConfigFullPath);
            }


            PMSLinkLibrary.PMSLinkEventLog.Write(sLogInfo);
 
            //Inizialize the DLL transport protocol (works both with Blues and Fidelio)
            _protocolmanager.InitGarlaVel(sGarlaVelIP, iGarlaVelPort);

            //Connect to Fidelio server
            if (!_protocolmanager.SetAsGenericPMSLink)
            {
                _protocolmanager.InitFidelio(sFidelioIP, iFidelioPort, bFidelioAddCharge);
            }
            else
            {
                _protocolmanager.InitGenericPMSLink(sGenericIP, iGenericPort);
            }


            if (IsDataBaseAccessMode)
            {
                _protocolmanager.CreateConnectionString_Access(strAccessPath);
            }
            else
            {
                // Registry.GetValue returns the default "" when the value is missing and null when
                // the key is missing. IsNullOrEmpty covers both before the per-user entry is
                // tried, and the second read may still pass on "" or null.
                string sServer = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\ODBC\ODBC.INI\" + sSql_Dns_Name, "Server", "");
                if (string.IsNullOrEmpty(sServer))
                {
                    sServer = (string)Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\ODBC\ODBC.INI\" + sSql_Dns_Name, "Server", "");
                }

                _protocolmanager.CreateConnectionString_SQL(sSql_Dns_Name, sServer, sSql_User, sSql_Pwd);
            }
            // Started last, once the transport, the link and the connection string are all set.
            _protocolmanager.StartManager(bConnectToRecorder);
        }

        //
        //OnStop:   -> Stops the protocol manager
        protected override void OnStop()
        {
            PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_ONSTOP"));
            _protocolmanager.StopManager();
        }


        protected override void OnPause()
        {
            // Pausing only writes a log entry; the manager is left running.
            PMSLinkLibrary.PMSLinkEventLog.Write(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_ONPAUSE"));
        }
    }//class
}//namespace
