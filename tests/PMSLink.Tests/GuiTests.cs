/*
 * Drives the GUI program's forms in-process: the configuration wizard, the tray GUI with its
 * status icon and Start/Stop menu, the About box and the log monitor. The tests also check how
 * Blues2000.ini is read into settings. Settings are cleared before each test, and tests that need
 * the service installed do the install and uninstall themselves in try/finally. GuiSteps.Run takes
 * an action and then a list of bool-returning steps that are worked through while the UI runs.
 * Click returns true so that it can end such a step.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using PMSLink_Service;
using PMSLinkGUI;
using PMSLinkLibrary;
using Xunit;
using Zenvilix.Controls;
using ZenvilixLibrary;

namespace PMSLink.Tests
{
    /// <summary>
    /// The GUI program's windows, under the X server that xvfb-run starts.
    /// </summary>
    public class GuiTests
    {
        public GuiTests()
        {
            // xUnit builds a new instance for each test, so every test starts with cleared
            // settings.
            TestEnvironment.ClearSettings();
        }

        /// <summary>
        /// Returning true lets a click be the last part of a GuiSteps.Run step, as in "Page(...) ==
        /// ... &amp;&amp; Click(...)".
        /// </summary>
        private static bool Click(Control oParent, string sButton)
        {
            GuiSteps.Find<Button>(oParent, sButton).PerformClick();
            return true;
        }

        private static string Page(Wizard oWizard)
        {
            return oWizard.SelectedPage.Name;
        }

        [Fact]
        public void LoadIniValueReadsCallAccountingSettings()
        {
            // The ini file sits beside the program, which is where LoadIniValue reads it.
            string sIni = TestEnvironment.BesideProgram("Blues2000.ini");
            try
            {
                // ACCESS switches to the Access database and takes the path from Database.
                File.WriteAllText(sIni, "[Configurazione]\nVersioneDB=ACCESS\nDatabase=/var/lib/pmslink/calls.db\n");
                Assert.True(PMSLinkWizard.LoadIniValue());
                Assert.True(PMSLink_Settings.IsDataBaseAccess);
                Assert.Equal("/var/lib/pmslink/calls.db", PMSLink_Settings.DataBase_AccessPath);

                // SQLSERVER maps LoginID, PwdID, DbForImp and DSNBlues to the user, password, PC
                // name and data source name settings.
                File.WriteAllText(sIni, "[Configurazione]\nVersioneDB=SQLSERVER\nLoginID=blues\nPwdID=secret\nDbForImp=CALLSPC\nDSNBlues=BluesDSN\n");
                Assert.True(PMSLinkWizard.LoadIniValue());
                Assert.False(PMSLink_Settings.IsDataBaseAccess);
                Assert.Equal("blues", PMSLink_Settings.DataBase_SQL_User);
                Assert.Equal("secret", PMSLink_Settings.DataBase_SQL_Pwd);
                Assert.Equal("CALLSPC", PMSLink_Settings.DataBase_SQL_PcName);
                Assert.Equal("BluesDSN", PMSLink_Settings.DataBase_SQL_DnsName);

                // An unknown VersioneDB, or a missing ini file, makes LoadIniValue return false.
                File.WriteAllText(sIni, "[Configurazione]\nVersioneDB=ORACLE\n");
                Assert.False(PMSLinkWizard.LoadIniValue());
                File.Delete(sIni);
                Assert.False(PMSLinkWizard.LoadIniValue());
            }
            finally
            {
                // File.Delete does not throw on a missing file, so this is fine even after the
                // delete inside the try.
                File.Delete(sIni);
            }
        }

        [Fact]
        public void ConfigSwitchShowsTheWizardAloneAndFinishRestartsTheService()
        {
            string sIni = TestEnvironment.BesideProgram("Blues2000.ini");
            File.WriteAllText(sIni, "[Configurazione]\nVersioneDB=ACCESS\nDatabase=/var/lib/pmslink/calls.db\n");
            // The service is installed so that Finish has a service to restart.
            ServiceTests.RunService("-install");
            try
            {
                PMSLinkWizard oForm = null;
                Wizard oWizard = null;
                // The program's entry point runs with -CONFIG. The later steps wait for the wizard
                // form, then click through its pages.
                GuiSteps.Run(() => typeof(PMSLinkWizard).Assembly.EntryPoint.Invoke(null, new object[] { new string[] { "-CONFIG" } }),
                    () => (oForm = GuiSteps.Open<PMSLinkWizard>()) != null,
                    () =>
                    {
                        // With -CONFIG only the wizard opens, and no main GUI form.
                        Assert.Null(GuiSteps.Open<GUI>());
                        oWizard = GuiSteps.Find<Wizard>(oForm, "PMSLink_Wizard");
                        // Three Next clicks lead from Welcome through BluesRecorder and
                        // ConnectionType to the Fidelio page.
                        return Click(oWizard, "buttonNext");
                    },
                    () => Click(oWizard, "buttonNext"),
                    () => Click(oWizard, "buttonNext"),
                    () =>
                    {
                        Assert.Equal("wizardPage3_Fidelio", Page(oWizard));
                        // A valid address and port, so Next is enabled on the Fidelio page.
                        GuiSteps.Find<ucIPAddess>(oForm, "textBox_FidelioIP").Text = "127.0.0.1";
                        GuiSteps.Find<NumericTextBox>(oForm, "textBoxFidelio_Port").Text = "5011";
                        return Click(oWizard, "buttonNext");
                    },
                    () => Page(oWizard) == "wizardPage5_SaveData" && oWizard.NextEnabled,
                    () => Click(oWizard, "buttonNext"),
                    () => Page(oWizard) == "wizardPage6_Finish" && Click(oWizard, "buttonNext"));

                // Finishing stored the entered values and Fidelio mode, and the service is running
                // again within 10 s.
                Assert.Equal("127.0.0.1", PMSLink_Settings.Fidelio_IP);
                Assert.Equal("5011", PMSLink_Settings.Fidelio_Port);
                Assert.False(PMSLink_Settings.IsPMSGenericMode);
                Assert.True(ServiceTests.WaitFor(() => new ServiceManager().IsServiceRunning(), 10));
            }
            finally
            {
                File.Delete(sIni);
                // The service is stopped before it is uninstalled.
                ServiceTests.RunService("-stop");
                ServiceTests.RunService("-uninstall");
            }
        }

        [Fact]
        public void WizardPathsFollowTheConnectionTypeBothWays()
        {
            // With no connection type stored yet, Back from the Fidelio page returns to the
            // ConnectionType page. Fidelio goes on to SaveData and skips the generic PMS page.
            using (PMSLinkWizard oForm = new PMSLinkWizard())
            {
                oForm.Show();
                Wizard oWizard = GuiSteps.Find<Wizard>(oForm, "PMSLink_Wizard");
                // A valid address, so Next is enabled on the Fidelio page.
                GuiSteps.Find<ucIPAddess>(oForm, "textBox_FidelioIP").Text = "127.0.0.1";
                Assert.Equal("wizardPage1_Welcome", Page(oWizard));
                Click(oWizard, "buttonNext");
                Assert.Equal("wizardPage2_BluesRecorder", Page(oWizard));
                Click(oWizard, "buttonNext");
                Assert.Equal("wizardPage2a_ConnectionType", Page(oWizard));
                Click(oWizard, "buttonNext");
                Assert.Equal("wizardPage3_Fidelio", Page(oWizard));
                Click(oWizard, "buttonBack");
                Assert.Equal("wizardPage2a_ConnectionType", Page(oWizard));
                Click(oWizard, "buttonNext");
                Click(oWizard, "buttonNext");
                Assert.Equal("wizardPage5_SaveData", Page(oWizard));
                oForm.Hide();
            }
            using (PMSLinkWizard oForm = new PMSLinkWizard())
            {
                oForm.Show();
                Wizard oWizard = GuiSteps.Find<Wizard>(oForm, "PMSLink_Wizard");
                Click(oWizard, "buttonNext");
                Click(oWizard, "buttonNext");
                // Choosing the generic PMS leads to the PMS page instead of the Fidelio page. Back
                // then runs the path in reverse down to Welcome, where Back is disabled.
                GuiSteps.Find<RadioButton>(oForm, "radioButtonGenericPMS").Checked = true;
                Click(oWizard, "buttonNext");
                Assert.Equal("wizardPage4_PMS", Page(oWizard));
                Click(oWizard, "buttonBack");
                Assert.Equal("wizardPage2a_ConnectionType", Page(oWizard));
                Click(oWizard, "buttonBack");
                Assert.Equal("wizardPage2_BluesRecorder", Page(oWizard));
                Click(oWizard, "buttonBack");
                Assert.Equal("wizardPage1_Welcome", Page(oWizard));
                Assert.False(oWizard.BackEnabled);
                oForm.Hide();
            }

            // Once the connection type has been stored, its page is skipped both ways.
            PMSLink_Settings.IsPMSGenericMode = false;
            using (PMSLinkWizard oForm = new PMSLinkWizard())
            {
                oForm.Show();
                Wizard oWizard = GuiSteps.Find<Wizard>(oForm, "PMSLink_Wizard");
                Click(oWizard, "buttonNext");
                Click(oWizard, "buttonNext");
                Assert.Equal("wizardPage3_Fidelio", Page(oWizard));
                Click(oWizard, "buttonBack");
                Assert.Equal("wizardPage2_BluesRecorder", Page(oWizard));
                oForm.Hide();
            }
        }

        [Fact]
        public void NextIsOffForAnInvalidAddressOrAnEmptyPort()
        {
            // A stored recorder address other than 127.0.0.1. The "another PC" checks below expect
            // this address to be taken back into the recorder page.
            PMSLink_Settings.GarlaVel_IP = "127.0.0.5";
            using (PMSLinkWizard oForm = new PMSLinkWizard())
            {
                oForm.Show();
                Wizard oWizard = GuiSteps.Find<Wizard>(oForm, "PMSLink_Wizard");
                ucIPAddess oAddress = GuiSteps.Find<ucIPAddess>(oForm, "textBox_FidelioIP");
                NumericTextBox oPort = GuiSteps.Find<NumericTextBox>(oForm, "textBoxFidelio_Port");
                Click(oWizard, "buttonNext");

                // The recorder on another PC: choosing it again after this PC takes back the
                // address in its box, and checks it again.
                ucBluesRecorder oRecorder = GuiSteps.Find<ucBluesRecorder>(oForm, "userControlGarlaVelPage");
                RadioButton oThisPc = GuiSteps.Find<RadioButton>(oForm, "radioButtonBluesRecorderThisPc");
                RadioButton oAnotherPc = GuiSteps.Find<RadioButton>(oForm, "radioButtonBluesRecorderAnotherPC");
                ucIPAddess oRecorderAddress = GuiSteps.Find<ucIPAddess>(oForm, "textBoxBluesRecorder_IP");
                Assert.True(oAnotherPc.Checked);
                // "This PC" sets ServerGarlaVel to 127.0.0.1. Going back to "another PC" restores
                // the stored address, 127.0.0.5.
                oThisPc.Checked = true;
                Assert.Equal("127.0.0.1", oRecorder.ServerGarlaVel);
                oAnotherPc.Checked = true;
                Assert.Equal("127.0.0.5", oRecorder.ServerGarlaVel);
                // An address with three parts is ignored while "This PC" is chosen, but it turns
                // Next off once "another PC" is chosen again, until a full address is entered.
                oRecorderAddress.Text = "127.0.0";
                oThisPc.Checked = true;
                Assert.True(oWizard.NextEnabled);
                oAnotherPc.Checked = true;
                Assert.False(oWizard.NextEnabled);
                oRecorderAddress.Text = "127.0.0.5";
                Assert.True(oWizard.NextEnabled);

                Click(oWizard, "buttonNext");
                Click(oWizard, "buttonNext");
                Assert.Equal("wizardPage3_Fidelio", Page(oWizard));

                // An octet above 255, or only three octets, turns Next off. So does an empty port.
                oAddress.Text = "192.168.1.256";
                Assert.False(oWizard.NextEnabled);
                oAddress.Text = "192.168.1";
                Assert.False(oWizard.NextEnabled);
                oAddress.Text = "192.168.1.25";
                Assert.True(oWizard.NextEnabled);
                oPort.Text = "";
                Assert.False(oWizard.NextEnabled);
                oPort.Text = "5009";
                Assert.True(oWizard.NextEnabled);
                oForm.Hide();
            }
        }

        [Fact]
        public void ClosingTheWizardAsksForConfirmation()
        {
            // The form is not in a using block, because answering Yes closes it and a closed
            // modeless form is disposed.
            PMSLinkWizard oForm = new PMSLinkWizard();
            oForm.Show();
            string sQuestion = clsResourcePMSLink.GetString("IDS_MSG_ANNULLAMENTOCONFIGURAZIONE");
            // Close asks a question: answering No keeps the form open, and Yes closes it.
            GuiSteps.Run(() => oForm.Close(), () => GuiSteps.AnswerMessageBox(sQuestion, "No"));
            Assert.True(oForm.Visible);
            GuiSteps.Run(() => oForm.Close(), () => GuiSteps.AnswerMessageBox(sQuestion, "Yes"));
            Assert.True(oForm.IsDisposed || !oForm.Visible);
        }

        private static Color IconColour(GUI oGui)
        {
            // Samples a single pixel of the tray icon to tell which colour the status has given
            // it.
            return GuiSteps.Field<NotifyIcon>(oGui, "notifyIcon_SystemTry").Icon.ToBitmap().GetPixel(8, 8);
        }

        private static void StoreSerial(string sSerial)
        {
            // The serial is stored under HKEY_LOCAL_MACHINE, where the GUI and the service are
            // expected to find it.
            using (RegistryKey oKey = Registry.LocalMachine.CreateSubKey(@"Software\ZENVILIX\PMSLINK"))
            {
                oKey.SetValue("Serial", sSerial);
            }
        }

        [Fact]
        public void StatusCheckShowsWhetherTheServiceIsInstalled()
        {
            // Uninstalled first: the icon is grey (64, 64, 64) and Start/Stop is disabled.
            ServiceTests.RunService("-uninstall");
            using (GUI oGui = new GUI())
            {
                ToolStripMenuItem oStartStop = GuiSteps.Field<ToolStripMenuItem>(oGui, "menuItem_StartStop");
                oGui.Show();
                Assert.Equal(Color.FromArgb(64, 64, 64).ToArgb(), IconColour(oGui).ToArgb());
                Assert.False(oStartStop.Enabled);

                // The next check, 5 s on, finds the service installed and stopped.
                ServiceTests.RunService("-install");
                try
                {
                    // No action, only a wait until a status check enables Start/Stop. The icon
                    // then turns red (200, 0, 0) and the menu offers to start the service.
                    GuiSteps.Run(null, () => oStartStop.Enabled);
                    Assert.Equal(Color.FromArgb(200, 0, 0).ToArgb(), IconColour(oGui).ToArgb());
                    Assert.Equal(clsResourcePMSLink.GetString("IDS_LBL_MENUITEM_STARTSTOP_AVVIA"), oStartStop.Text);
                }
                finally
                {
                    ServiceTests.RunService("-uninstall");
                }
            }
        }

        [Fact]
        public void StartStopStartsTheServiceThenAsksForTheLicence()
        {
            // An empty serial, so the service finds no licence once it starts.
            StoreSerial("");
            PMSLinkEventLog.ClearLog();
            ServiceTests.RunService("-install");
            try
            {
                using (GUI oGui = new GUI())
                {
                    ToolStripMenuItem oStartStop = GuiSteps.Field<ToolStripMenuItem>(oGui, "menuItem_StartStop");
                    oGui.Show();
                    Assert.True(oStartStop.Enabled);
                    oStartStop.PerformClick();
                    string sStarted = clsResourcePMSLink.GetString("IDS_LOG_ONSTART");
                    // Stays at MaxValue until the service is seen stopped. The last step then
                    // waits 6 s past that moment, one more status check, before the asserts.
                    DateTime dStopped = DateTime.MaxValue;
                    // The service finds no licence and stops; the next status check offers to
                    // register.
                    GuiSteps.Run(null,
                        () => GuiSteps.AnswerMessageBox(clsResourcePMSLink.GetString("IDS_LOG_PMSLINKPROTECTIONERROR"), "Yes"),
                        () => GuiSteps.AnswerMessageBox(clsResourcePMSLink.GetString("IDS_LOG_PMSLINK_NEEDBLUESUPDATE"), "Yes"),
                        () => GuiSteps.AnswerMessageBox(clsResourcePMSLink.GetString("IDS_MSG_ERRORE_MANCA_PROG"), "OK"),
                        () =>
                        {
                            dStopped = DateTime.Now;
                            return !new ServiceManager().IsServiceRunning();
                        },
                        () => DateTime.Now > dStopped.AddSeconds(6));
                    // The start message in the event log shows that the service did start before
                    // it stopped.
                    Assert.Contains(ServiceTests.EventLogMessages(), m => m.Contains(sStarted));
                    Assert.Equal(clsResourcePMSLink.GetString("IDS_LBL_MENUITEM_STARTSTOP_AVVIA"), oStartStop.Text);
                    Assert.Equal(Color.FromArgb(200, 0, 0).ToArgb(), IconColour(oGui).ToArgb());
                }
            }
            finally
            {
                ServiceTests.RunService("-stop");
                ServiceTests.RunService("-uninstall");
            }
        }

        [Fact]
        public void AboutShowsTheStoredSerialAndConnectionType()
        {
            // A stored serial and generic mode, which the About box must both show.
            StoreSerial("MP0123456789A");
            PMSLink_Settings.IsPMSGenericMode = true;
            using (GUI oGui = new GUI())
            {
                oGui.Show();
                About oAbout = null;
                GuiSteps.Run(null,
                    () => GuiSteps.Later(oGui, () => Click(oGui, "buttonAbout")),
                    () => (oAbout = GuiSteps.Open<About>()) != null,
                    () =>
                    {
                        Assert.Contains("MP0123456789A", GuiSteps.Find<Label>(oAbout, "labelSerial").Text);
                        Assert.Contains(clsResourcePMSLink.GetString("IDS_BTN_CONNTYPE_GENERICPMS"), GuiSteps.Find<Label>(oAbout, "labelConnection").Text);
                        return Click(oAbout, "buttonOK");
                    });
            }
        }

        [Fact]
        public void MonitorListsEntriesAndFollowsNewOnes()
        {
            // A fresh mark, so log entries left by earlier runs cannot match.
            string sMark = Guid.NewGuid().ToString("N");
            PMSLinkEventLog.Write("monitor entry before " + sMark);
            using (GUI oGui = new GUI())
            {
                oGui.Show();
                PMSLinkGUI.Monitor oMonitor = null;
                // Looks for the text in the fourth cell of each grid row.
                Func<string, bool> fListed = sText => GuiSteps.Find<DataGridView>(oMonitor, "dataGridViewLog").Rows.Cast<DataGridViewRow>()
                    .Any(r => r.Cells[3].Value.ToString().Contains(sText));
                GuiSteps.Run(null,
                    () => GuiSteps.Later(oGui, () => Click(oGui, "buttonMonitor")),
                    () => (oMonitor = GuiSteps.Open<PMSLinkGUI.Monitor>()) != null,
                    () => fListed("monitor entry before " + sMark) && PMSLinkEventLog.Write("monitor entry while open " + sMark),
                    () => fListed("monitor entry while open " + sMark) && Click(oMonitor, "buttonClose"));
                // Closing the monitor stops it from watching the log.
                Assert.False(PMSLinkEventLog.IsWatchingPMSLinkLog());
            }
        }
    }
}
