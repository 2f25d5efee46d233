/*
 * Runs a tray form that watches the Windows service through ServiceManager and shows its state in
 * the notify icon and the start/stop menu item. CheckServiceStatus runs on load and then on each
 * tick of the 5000 ms timer. It picks the dark icon when the service is not installed, red when it
 * is installed but stopped, and green when it is running. The start/stop item keeps the last
 * observed running state as a string in its Tag, and the click handler reads that Tag to choose
 * Stop or Start. After a Start, the next status check reads the serial from the registry and, if
 * it is empty, offers to run the registration program. The Wizard and About dialogs open from both
 * the buttons and the tray menu, through static helpers that need no form instance.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;
using Zenvilix.Controls;
using PMSLink_Service;
using PMSLinkLibrary;

namespace PMSLinkGUI
{
    public partial class GUI : Form
    {
        #region Variables
        /// <summary>
        /// Set to true only while the modal Wizard or About dialog opened from this form is
        /// showing.
        /// </summary>
        private bool _formOpen;
        /// <summary>
        /// Set by menuItem_StartStop_Click after a Start command. It is cleared by the next
        /// CheckServiceStatus that finds the service installed, so the serial is checked at most
        /// once per Start.
        /// </summary>
        private bool m_bCheckLicence;
        #endregion

        # region Constructor
        /// <summary>
        /// Nazionalizza must run after InitializeComponent, because it writes to the menu items and
        /// notify icon that InitializeComponent creates.
        /// </summary>
        public GUI()
        {
            Cursor.Current = Cursors.WaitCursor;



            InitializeComponent();

            Nazionalizza();
            Cursor.Current = Cursors.Default;

        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Replaces the "$" placeholder texts set at design time with localized resource strings.
        /// The start/stop item starts with the "start" wording, and CheckServiceStatus switches it
        /// to the "stop" wording once it sees the service running.
        /// </summary>
        private void Nazionalizza()
        {
            // scrive sulle voci di menu 
            menuItem_Config.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_MENUITEM_CONFIG");
            menuItem_StartStop.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_MENUITEM_STARTSTOP_AVVIA");
            menuItem_Monitor.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_MENUITEM_MONITOR");
            menuItem_Exit.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_MENUITEM_EXIT");
            menuItem_About.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_MENUITEM_ABOUT");
            notifyIcon_SystemTry.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_PROGNAME");
        }

        #endregion
        #region Events
        /// <summary>
        /// Reuses the Wizard button handler, so _formOpen is set around the dialog in the same way.
        /// </summary>
        private void menuItem_Config_Click(object sender, EventArgs e)
        {
            buttonWizard_Click(sender, e);
        }

        /// <summary>
        /// Reuses the About button handler for the tray menu item.
        /// </summary>
        private void menuItem_About_Click(object sender, EventArgs e)
        {
            buttonAbout_Click(sender, e);
        }

        /// <summary>
        /// Shows the wizard modally. The service is restarted only when the dialog returns OK,
        /// AvviaServizio returns true and the service is installed. Because the method is static,
        /// it builds its own ServiceManager instead of using the form's _serviceManager.
        /// </summary>
        public static void OpenWizard()
        {
            // apre il wizard 
            PMSLinkWizard oWz = new PMSLinkWizard();

            // aspetta che venga esaminato 
            if (oWz.ShowDialog() == DialogResult.OK)
            {
                if (oWz.AvviaServizio() == true)
                {
                    ServiceManager oManager = new ServiceManager();

                    // solo se esiste il servizio lo interroga per lo stato 
                    if (oManager.IsServiceInstalled() == true)
                    {
                        oManager.RunCommand(ServiceManagerCommand.Restart);
                    }
                }
            }


        }
        private void buttonWizard_Click(object sender, EventArgs e)
        {
            _formOpen = true;
            OpenWizard();
            _formOpen = false;
        }

        private void buttonAbout_Click(object sender, EventArgs e)
        {
            _formOpen = true;
            OpenAboutForm();
            _formOpen = false;
        }

        /// <summary>
        /// Reads the serial from the registry (an empty string when the value is absent) and hands
        /// it, with the generic-PMS mode flag, to the About dialog before showing it modally.
        /// </summary>
        public static void OpenAboutForm()
        {
            About oAbout = new About();

            string sSerial;

            GetPMSLinkSerial(out sSerial);

            oAbout.IsGenericConnection = PMSLinkLibrary.PMSLink_Settings.IsPMSGenericMode;
            oAbout.sSerialCode = sSerial;
            oAbout.ShowDialog();
        }

        // =========================================================================

        private void SystemTryNotify_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The four icon handlers ignore their arguments, which lets CheckServiceStatus and
        /// CheckPMSInternalStatus call them directly with null to switch the tray icon.
        /// </summary>
        private void radioButton_DarkIcon_CheckedChanged(object sender, EventArgs e)
        {
            notifyIcon_SystemTry.Icon = global::PMSLinkGUI.Properties.Resources.DarkIcon;

        }

        private void radioButton_GreenIcon_CheckedChanged(object sender, EventArgs e)
        {
            notifyIcon_SystemTry.Icon = global::PMSLinkGUI.Properties.Resources.GreenIcon;

        }

        private void radioButton_RedIcon_CheckedChanged(object sender, EventArgs e)
        {
            notifyIcon_SystemTry.Icon = global::PMSLinkGUI.Properties.Resources.RedIcon;

        }

        private void radioButton_YellowIcon_CheckedChanged(object sender, EventArgs e)
        {
            notifyIcon_SystemTry.Icon = global::PMSLinkGUI.Properties.Resources.YellowIcon;
        }

        /// <summary>
        /// The timer is not started at design time, so periodic polling begins only when this first
        /// CheckServiceStatus restarts it at its end.
        /// </summary>
        private void PMSLink_GUI_Load(object sender, EventArgs e)
        {
            radioButton_DarkIcon.Checked = true;


            CheckServiceStatus();

        }

        /// <summary>
        /// The timer is stopped while the check runs and started again at the end. A tick that
        /// arrives while the serial-error message box is open therefore cannot begin a second
        /// check.
        /// </summary>
        private void CheckServiceStatus()
        {

            // disabilita momentaneamente l'avvio degli eventi temporizzati
            timerUpdateServiceStatus.Stop();

            if (_serviceManager.IsServiceInstalled() == true)
            {
                // The flag is set only by a Start from the tray menu. It is cleared just below
                // whatever the licence outcome is.
                if (m_bCheckLicence)
                {
                    // verifica la licenza
                    string sSerial;
                    GetPMSLinkSerial(out sSerial);

                    // An empty serial, which includes a missing registry value, is treated as an
                    // unlicensed install and brings up the protection-error prompt.
                    if (sSerial == string.Empty)
                    {
                        SerialcodeErrorManager();
                    }

                }
                m_bCheckLicence = false;

                menuItem_StartStop.Enabled = true;

                if (_serviceManager.IsServiceRunning() == true)
                {
                    menuItem_StartStop.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_MENUITEM_STARTSTOP_INTERROMPI");
                    CheckPMSInternalStatus();

                }
                else
                {
                    radioButton_RedIcon_CheckedChanged(null, null);
                    menuItem_StartStop.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_MENUITEM_STARTSTOP_AVVIA");

                }
                // Stores "True" or "False" from bool.ToString. menuItem_StartStop_Click compares
                // this text with true.ToString() to decide whether the next click stops or starts
                // the service.
                menuItem_StartStop.Tag = _serviceManager.IsServiceRunning().ToString();
            }
            else
            {
                // Here the Tag is left as it was, so it keeps whatever state was last seen while
                // the service was installed.
                menuItem_StartStop.Enabled = false;
                radioButton_DarkIcon_CheckedChanged(null, null);

            }

            // riabilita l'avvio degli eventi temporizzati
            timerUpdateServiceStatus.Start();


        }


        /// <summary>
        /// A running service always gets the green icon; no further internal state is inspected.
        /// </summary>
        private void CheckPMSInternalStatus()
        {
            // se il servizio sta girando, allora uso l'ico del gruppo...

            radioButton_GreenIcon_CheckedChanged(null, null);


        }

        /// <summary>
        /// Opens the Monitor dialog only when PMSLinkEventLog reports that the log is not already
        /// being watched.
        /// </summary>
        private void buttonMonitor_Click(object sender, EventArgs e)
        {
            if ((PMSLinkLibrary.PMSLinkEventLog.IsWatchingPMSLinkLog() == false))
            {
                Monitor fMonitor = new Monitor();
                fMonitor.ShowDialog();
            }
        }

        /// <summary>
        /// The command is chosen from the Tag written by the last status check, not from a fresh
        /// query, so it reflects a state up to one timer interval old. The menu text and icon catch
        /// up on the next tick.
        /// </summary>
        private void menuItem_StartStop_Click(object sender, EventArgs e)
        {
            ServiceManager oManager = new ServiceManager();

            // solo se esiste il servizio lo interroga per lo stato 
            if (oManager.IsServiceInstalled() == true)
            {
                ServiceManagerCommand command;

                // se è running allora lo pianta
                if (menuItem_StartStop.Tag.ToString() == true.ToString())
                    command = ServiceManagerCommand.Stop;
                else
                    command = ServiceManagerCommand.Start;

                // avvia o stoppa
                oManager.RunCommand(command);

                // Only a Start arms the licence check; a Stop leaves the flag unchanged.
                if (command == ServiceManagerCommand.Start)
                {
                    // deve verificare la licenza
                    m_bCheckLicence = true;
                }

            }
        }


        private void menuItem_Monitor_Click(object sender, EventArgs e)
        {
            buttonMonitor_Click(null, null);
        }

        /// <summary>
        /// Clears the tray icon before Application.Exit ends the message loop.
        /// </summary>
        private void menuItem_Exit_Click(object sender, EventArgs e)
        {
            notifyIcon_SystemTry.Icon = null;
            Application.Exit();
        }

        private void PMSLink_GUI_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void notifyIcon_SystemTry_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Fires every 5000 ms once CheckServiceStatus has started the timer.
        /// </summary>
        private void timerUpdateServiceStatus_Tick(object sender, EventArgs e)
        {
            // controllo ciclico per vedere lo stato del servizio.
            CheckServiceStatus();
        }



        private void button1_Click(object sender, EventArgs e)
        {
            // bottone di test 
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // bottone di test 
        }
        //---------------------------------------------------------------------------------------------------------------------
        private static void GetPMSLinkSerial(out string SerialCode)
        {
            // CreateSubKey opens the key under HKLM, creating it if it does not exist. The
            // "Serial" value is returned with an empty-string default when absent; a value that is
            // not a string makes the cast throw.
            SerialCode = string.Empty;

            RegistryKey m_RegKey = Registry.LocalMachine.CreateSubKey("Software\\ZENVILIX\\PMSLINK");
            SerialCode = (string)m_RegKey.GetValue("Serial", string.Empty);
            m_RegKey.Close();
        }

        /// <summary>
        /// Runs only if the user answers Yes. It launches RegBlues.exe from the startup folder when
        /// its file version is at least 6.1; otherwise it offers to start BluesLiveUpdate.exe, or
        /// reports that this program is missing.
        /// </summary>
        private void SerialcodeErrorManager()
        {
            string strMsg;
            string strCaption;

            strMsg = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_PMSLINKPROTECTIONERROR");
            strCaption = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_PROGNAME");

            if (MessageBox.Show(strMsg, strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                {

                    string sRegBluesPath = Application.StartupPath + "\\RegBlues.exe";

                    bool fNeedBluesUpdater = false;

                    if (File.Exists(sRegBluesPath))
                    {
                        try
                        {
                            FileVersionInfo MyFileVersionInfo = FileVersionInfo.GetVersionInfo(sRegBluesPath);

                            // Examples: 5.9 needs the update, 6.0 needs it, 6.1 and 7.0 launch
                            // RegBlues directly. A missing file, or a failure reading its version,
                            // also counts as needing the update.
                            if (MyFileVersionInfo.FileMajorPart < 6)
                            {
                                // serve l'update
                                fNeedBluesUpdater = true;
                            }
                            else
                            {
                                if (MyFileVersionInfo.FileMajorPart == 6)
                                {
                                    if (MyFileVersionInfo.FileMinorPart < 1)
                                    {
                                        // serve l'update
                                        fNeedBluesUpdater = true;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // errore!!! 
                            fNeedBluesUpdater = true;
                        }

                    }
                    else
                    {
                        // serve l'update!!
                        fNeedBluesUpdater = true;
                    }

                    if (fNeedBluesUpdater == true)
                    {

                        // chiede se vuole aggiornare Blues
                        string strMsg1 = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LOG_PMSLINK_NEEDBLUESUPDATE");

                        if (MessageBox.Show(strMsg1, strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // lancia l'update
                            string strPath2 = Application.StartupPath + "\\BluesLiveUpdate.exe";
                            FileInfo info = new FileInfo(strPath2);
                            if (info.Exists == true)//controllo se il file esiste
                            {
                                //**********lancia il BluesLiveUpdate***************************
                                Process.Start(strPath2);
                            }
                            else
                            {
                                strMsg = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_MSG_ERRORE_MANCA_PROG");
                                MessageBox.Show(strMsg, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }


                    }
                    else
                    {
                        // tutto ok , lo lancio.. 
                        Process.Start(sRegBluesPath);
                    }
                }



            }
        }





    }
    #endregion
}
