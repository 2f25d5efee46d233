/*
 * Runs a seven-page configuration wizard for the PMS link and moves settings between the static
 * PMSLink_Settings and the page controls. The constructor builds the controls, applies localized
 * texts and then copies the current settings into the pages. GetNewUserSettings copies the edited
 * values back. BeforeSwitchPages rewrites the target page index so that either the Fidelio page or
 * the generic PMS page is skipped, depending on the connection type, and sets the navigation
 * buttons for each page. FormClosing asks for confirmation before a wizard that is not on its
 * finish page is abandoned, and the static LoadIniValue separately fills the database settings
 * from an INI file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Zenvilix.Controls;
using PMSLinkLibrary;

namespace PMSLinkGUI
{
  /// <summary>
  /// Page indices used below follow the Pages.AddRange order: 0 welcome, 1 recorder, 2 connection
  /// type, 3 Fidelio, 4 generic PMS, 5 save, 6 finish.
  /// </summary>
  public class PMSLinkWizard : Form
  {
    private System.ComponentModel.IContainer components;
    private Zenvilix.Controls.Wizard PMSLink_Wizard;
    private Zenvilix.Controls.WizardPage wizardPage1_Welcome;
    private Zenvilix.Controls.WizardPage wizardPage2_BluesRecorder;
    private Zenvilix.Controls.WizardPage wizardPage3_Fidelio;
    private Zenvilix.Controls.WizardPage wizardPage5_SaveData;
    private Zenvilix.Controls.WizardPage wizardPage6_Finish;
    private ucWelcome userControlWelcomePage;
    private ucBluesRecorder userControlGarlaVelPage;
    private ucFidelio userControlFidelioPage;
    private ucSummary userControlDatabasePage;
    private ucFinish ucFinishPage;
    private ucSaveSettings ucSaveSettingsPage;
    private Zenvilix.Controls.WizardPage wizardPage2a_ConnectionType;
    /// <summary>
    /// Its IsPMSGenericConnection flag decides whether the Fidelio page or the generic PMS page is
    /// shown, and which welcome image is loaded.
    /// </summary>
    private ucSelectConnectionType ucSelectConnectionType;
    private Zenvilix.Controls.WizardPage wizardPage4_PMS;
    private ucGenericPMS ucGenericPMS;

    public PMSLinkWizard()
    {
      // Order matters: the controls must exist before Nazionalizza and SetUserSettings write into
      // them, and SetUserSettings overrides designer defaults such as the connection-type flag
      // preset to true.
      InitializeComponent();
      Nazionalizza();
      SetUserSettings();
      // Enables Next for the first page; after that, BeforeSwitchPages resets the buttons on every
      // switch.
      this.PMSLink_Wizard.NextEnabled = true;                 
    }

    /// <summary>
    /// Properly sets user settings 
    /// </summary>
    public static bool LoadIniValue()
    {
      // Lettura parametri di base
      string strIniPath = Application.StartupPath + @"\Blues2000.ini";
      // Without the file, nothing in PMSLink_Settings is changed and false is returned.
      if (!System.IO.File.Exists(strIniPath))
        return false;

      ZenvilixLibrary.TlcIni objIni = new ZenvilixLibrary.TlcIni(strIniPath);
      string strDBVersion = objIni.ReadStringValueFromIni("Configurazione", "VersioneDB", false);
      // The match is exact and case-sensitive; any other value, including an empty or null one,
      // falls to default and returns false with the settings untouched.
      switch (strDBVersion)
      {
        case "ACCESS":
          // In Access mode only the database path is read; the SQL fields keep whatever they
          // already held.
          PMSLinkLibrary.PMSLink_Settings.IsDataBaseAccess = true;
          PMSLinkLibrary.PMSLink_Settings.DataBase_AccessPath = objIni.ReadStringValueFromIni("Configurazione", "Database", false);
          break;

        case "SQLSERVER":
          // In SQL Server mode the Access path is left as it was.
          PMSLinkLibrary.PMSLink_Settings.IsDataBaseAccess = false;
          PMSLinkLibrary.PMSLink_Settings.DataBase_SQL_User = objIni.ReadStringValueFromIni("Configurazione", "LoginID", false);
          PMSLinkLibrary.PMSLink_Settings.DataBase_SQL_Pwd = objIni.ReadStringValueFromIni("Configurazione", "PwdID", false);
          PMSLinkLibrary.PMSLink_Settings.DataBase_SQL_PcName = objIni.ReadStringValueFromIni("Configurazione", "DbForImp", false);
          PMSLinkLibrary.PMSLink_Settings.DataBase_SQL_DnsName = objIni.ReadStringValueFromIni("Configurazione", "DSNBlues", false);
          break;

        default:
          return false;
      }

      return true;
    }

    private void PMSLink_Wizard_BeforeSwitchPages(object sender, Wizard.BeforeSwitchPagesEventArgs e)
    {
      // All three buttons are re-enabled on every switch, so the page cases below only turn off
      // what they don't want.
      PMSLink_Wizard.BackEnabled = true;
      PMSLink_Wizard.NextEnabled = true;
      PMSLink_Wizard.CancelEnabled = true;

      // Forward from the recorder page when no type choice is needed: the connection-type page is
      // skipped, landing on 4 (generic) or 3 (Fidelio).
      if (e.NewIndex == 2 && e.OldIndex == 1 && !PMSLinkLibrary.PMSLink_Settings.IsSelectionTypeNecessary)
      {
        if (this.ucSelectConnectionType.IsPMSGenericConnection)
          e.NewIndex += 2;
        else
          e.NewIndex+=1;
      }
      // The checks run in order on the index as already changed. For example, going from 2 to 3 in
      // generic mode becomes 4, and the next check doesn't fire because OldIndex is 2, not 3.
      if (e.NewIndex == 3 && e.OldIndex == 2 && this.ucSelectConnectionType.IsPMSGenericConnection)
      {
        e.NewIndex+=1;
      }
      // Going forward from Fidelio always skips the generic PMS page and lands on save (5).
      if (e.NewIndex == 4 && e.OldIndex == 3)
      {
        e.NewIndex+=1;
      }
      // Going back from save in Fidelio mode skips the generic page and lands on 3.
      if (e.NewIndex == 4 && e.OldIndex == 5 && !this.ucSelectConnectionType.IsPMSGenericConnection)
      {
        e.NewIndex-=1;
      }
      // Going back from the generic page skips Fidelio and lands on the connection-type page (2),
      // even when that page was skipped on the way forward.
      if (e.NewIndex == 3 && e.OldIndex == 4)
      {
        e.NewIndex-=1;
      }

      // Button state is set for the page actually reached after the index rewrites above.
      switch (e.NewIndex)
      {
        case 0:
          PMSLink_Wizard.BackEnabled = false;
          break;

        case 1:
          // The page control is called after the blanket enable at the top, so whatever it sets
          // takes precedence.
          this.userControlGarlaVelPage.EnableNext();
          break;

        case 2:
          PMSLink_Wizard.BackEnabled = true;
          PMSLink_Wizard.NextEnabled = true;
          break;

        case 3:
          this.userControlFidelioPage.EnableNext();
          break;

        case 4:
          this.ucGenericPMS.EnableNext();
          break;

        case 5: // Page "Save"
          // The save page is initialised each time it is entered; with all three buttons disabled,
          // the user can't leave it through the wizard buttons.
          ucSaveSettingsPage.InitValue();

            this.PMSLink_Wizard.BackEnabled = false;
            this.PMSLink_Wizard.NextEnabled = false;
            this.PMSLink_Wizard.CancelEnabled = false;
            break;

        case 6:
            this.PMSLink_Wizard.BackEnabled = false;
            this.PMSLink_Wizard.CancelEnabled = false;
            // Next is relabelled with the finish text; Back and Cancel stay off, so there is no
            // way back from here.
            this.PMSLink_Wizard.NextText = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_CMD_WIZARD_FINE");
          
            break;

      }
    }

    /// <summary>
    /// Set the current user settings
    /// </summary>
    private void SetUserSettings()
    {
      // GarlaVel
      userControlGarlaVelPage.ServerGarlaVel = PMSLinkLibrary.PMSLink_Settings.GarlaVel_IP;
      userControlGarlaVelPage.PortGarlaVel = PMSLinkLibrary.PMSLink_Settings.GarlaVel_Port;
      userControlGarlaVelPage.UseRecorder = PMSLinkLibrary.PMSLink_Settings.ConnectToRecorder;

      //Generic PMS connection
      this.ucSelectConnectionType.IsPMSGenericConnection = PMSLinkLibrary.PMSLink_Settings.IsPMSGenericMode;

      // Generic PMS
      this.ucGenericPMS.ServerPMS = PMSLinkLibrary.PMSLink_Settings.GenericLink_IP;
      this.ucGenericPMS.PortPMS = PMSLinkLibrary.PMSLink_Settings.GenericLink_Port;

      // Fidelio Link
      userControlFidelioPage.ServerFidelio = PMSLinkLibrary.PMSLink_Settings.Fidelio_IP;
      userControlFidelioPage.PortFidelio = PMSLinkLibrary.PMSLink_Settings.Fidelio_Port;
      // Each value copied here is written back in GetNewUserSettings, so a new setting needs both
      // sides.
      userControlFidelioPage.FidelioOwnCallCharge = PMSLinkLibrary.PMSLink_Settings.FidelioOwnCallCharge;
    }

    /// <summary>
    /// Asks the user the new parameters
    /// </summary>
    internal void GetNewUserSettings()
    {
        // GarlaVel
      PMSLinkLibrary.PMSLink_Settings.GarlaVel_IP = userControlGarlaVelPage.ServerGarlaVel;
      // Mirrors SetUserSettings field for field, turning what the pages now show into the stored
      // settings.
      PMSLinkLibrary.PMSLink_Settings.GarlaVel_Port = userControlGarlaVelPage.PortGarlaVel;
      PMSLinkLibrary.PMSLink_Settings.ConnectToRecorder = userControlGarlaVelPage.UseRecorder;

      // Generic PMS Link
      PMSLinkLibrary.PMSLink_Settings.IsPMSGenericMode = this.ucSelectConnectionType.IsPMSGenericConnection;
      PMSLinkLibrary.PMSLink_Settings.GenericLink_IP = this.ucGenericPMS.ServerPMS;
      PMSLinkLibrary.PMSLink_Settings.GenericLink_Port = this.ucGenericPMS.PortPMS;

      // Fidelio Link
      PMSLinkLibrary.PMSLink_Settings.Fidelio_IP = userControlFidelioPage.ServerFidelio;
      PMSLinkLibrary.PMSLink_Settings.Fidelio_Port = userControlFidelioPage.PortFidelio;
      PMSLinkLibrary.PMSLink_Settings.FidelioOwnCallCharge = userControlFidelioPage.FidelioOwnCallCharge;
    }

    private void PMSLinkWizard_FormClosing(object sender, FormClosingEventArgs e)
    {
      // A close with no known reason is always refused.
      if (e.CloseReason == CloseReason.None)
      {
        e.Cancel = true;
        return;
      }

      // With OK, set by the Finish handler, the form closes without a prompt; any other result,
      // such as the Cancel set by the Cancel handler, goes through the confirmation.
      switch (this.DialogResult)
      {
        case DialogResult.OK:
          if (e.CloseReason == CloseReason.UserClosing)
            return;
          else
            break;

        default:
          // e.Cancel becomes true when the user declines, which keeps the form open.
          e.Cancel = MsgCloseWizard(PMSLink_Wizard.SelectedPage);
          break;
      }
    }

    private bool MsgCloseWizard(WizardPage SelectedPage)
    {
      // Returns true (keep the form open) only when the current page isn't the finish page and the
      // answer is not Yes. The && short-circuits, so on the finish page no message box is shown
      // and false is returned.
      if (SelectedPage != this.wizardPage6_Finish
         && MessageBox.Show(PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_MSG_ANNULLAMENTOCONFIGURAZIONE"),
                            PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_MSG_ANNULLAMENTOCONFIGURAZIONE_TITOLO"), 
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Asterisk)
             != DialogResult.Yes)
        return true;
      else
        return false;
    }

    private void PMSLink_Wizard_Cancel(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Only records the result; FormClosing reads it to decide whether to ask.
      this.DialogResult = DialogResult.Cancel;
    }

    private void PMSLink_Wizard_Finish(object sender, EventArgs e)
    {
      // DialogResult is set before Close so that FormClosing sees OK and skips the prompt.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    public bool AvviaServizio()
    {
      // Returns the finish page checkbox state as it currently stands.
      return ucFinishPage.checkBoxFinishAvviaServizio.Checked;
    }

    private void PMSLinkWizard_Load(object sender, EventArgs e)
    {
      this.Icon = global::PMSLinkGUI.Properties.Resources.GreenIcon;
      // By Load time, SetUserSettings has copied IsPMSGenericMode into the connection-type
      // control, so the image matches the stored mode and replaces the one set in
      // InitializeComponent.
      if (!this.ucSelectConnectionType.IsPMSGenericConnection)
        this.PMSLink_Wizard.WelcomeImage = global::PMSLinkGUI.Properties.Resources.WelcomeImage;
      else
        this.PMSLink_Wizard.WelcomeImage = global::PMSLinkGUI.Properties.Resources.WelcomeImageGeneric;
    }

    // Componenti
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components may be null when no designer components were created.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.PMSLink_Wizard = new Zenvilix.Controls.Wizard();
      this.wizardPage2a_ConnectionType = new Zenvilix.Controls.WizardPage();
      this.wizardPage2_BluesRecorder = new Zenvilix.Controls.WizardPage();
      this.wizardPage1_Welcome = new Zenvilix.Controls.WizardPage();
      this.wizardPage6_Finish = new Zenvilix.Controls.WizardPage();
      this.wizardPage5_SaveData = new Zenvilix.Controls.WizardPage();
      this.wizardPage3_Fidelio = new Zenvilix.Controls.WizardPage();
      this.wizardPage4_PMS = new Zenvilix.Controls.WizardPage();
      this.ucFinishPage = new PMSLinkGUI.ucFinish();
      this.ucSaveSettingsPage = new PMSLinkGUI.ucSaveSettings();
      this.userControlFidelioPage = new PMSLinkGUI.ucFidelio();
      this.ucSelectConnectionType = new PMSLinkGUI.ucSelectConnectionType();
      this.userControlGarlaVelPage = new PMSLinkGUI.ucBluesRecorder();
      this.userControlWelcomePage = new PMSLinkGUI.ucWelcome();
      this.userControlDatabasePage = new PMSLinkGUI.ucSummary();
      this.ucGenericPMS = new PMSLinkGUI.ucGenericPMS();
      this.PMSLink_Wizard.SuspendLayout();
      this.wizardPage2a_ConnectionType.SuspendLayout();
      this.wizardPage2_BluesRecorder.SuspendLayout();
      this.wizardPage1_Welcome.SuspendLayout();
      this.wizardPage6_Finish.SuspendLayout();
      this.wizardPage5_SaveData.SuspendLayout();
      this.wizardPage3_Fidelio.SuspendLayout();
      this.wizardPage4_PMS.SuspendLayout();
      this.SuspendLayout();
      // 
      // PMSLink_Wizard
      // 
      this.PMSLink_Wizard.Controls.Add(this.wizardPage4_PMS);
      this.PMSLink_Wizard.Controls.Add(this.wizardPage3_Fidelio);
      this.PMSLink_Wizard.Controls.Add(this.wizardPage2a_ConnectionType);
      this.PMSLink_Wizard.Controls.Add(this.wizardPage2_BluesRecorder);
      this.PMSLink_Wizard.Controls.Add(this.wizardPage1_Welcome);
      this.PMSLink_Wizard.Controls.Add(this.wizardPage6_Finish);
      this.PMSLink_Wizard.Controls.Add(this.wizardPage5_SaveData);
      this.PMSLink_Wizard.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.PMSLink_Wizard.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.PMSLink_Wizard.HeaderTitleFont = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.PMSLink_Wizard.Location = new System.Drawing.Point(0, 0);
      this.PMSLink_Wizard.Name = "PMSLink_Wizard";
      this.PMSLink_Wizard.Pages.AddRange(new Zenvilix.Controls.WizardPage[] {
            this.wizardPage1_Welcome,
            this.wizardPage2_BluesRecorder,
            this.wizardPage2a_ConnectionType,
            this.wizardPage3_Fidelio,
            this.wizardPage4_PMS,
            this.wizardPage5_SaveData,
            this.wizardPage6_Finish});
      this.PMSLink_Wizard.Size = new System.Drawing.Size(500, 359);
      this.PMSLink_Wizard.TabIndex = 0;
      this.PMSLink_Wizard.WelcomeFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.PMSLink_Wizard.WelcomeImage = global::PMSLinkGUI.Properties.Resources.WelcomeImage;
      this.PMSLink_Wizard.WelcomeTitleFont = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold);
      this.PMSLink_Wizard.Finish += new System.EventHandler(this.PMSLink_Wizard_Finish);
      this.PMSLink_Wizard.BeforeSwitchPages += new Zenvilix.Controls.Wizard.BeforeSwitchPagesEventHandler(this.PMSLink_Wizard_BeforeSwitchPages);
      this.PMSLink_Wizard.Cancel += new System.ComponentModel.CancelEventHandler(this.PMSLink_Wizard_Cancel);
      // 
      // wizardPage2a_ConnectionType
      // 
      this.wizardPage2a_ConnectionType.Controls.Add(this.ucSelectConnectionType);
      this.wizardPage2a_ConnectionType.Location = new System.Drawing.Point(0, 0);
      this.wizardPage2a_ConnectionType.Name = "wizardPage2a_ConnectionType";
      this.wizardPage2a_ConnectionType.PrevIndex = 1;
      this.wizardPage2a_ConnectionType.Size = new System.Drawing.Size(500, 311);
      this.wizardPage2a_ConnectionType.TabIndex = 16;
      //
      // wizardPage2_BluesRecorder
      // 
      this.wizardPage2_BluesRecorder.Controls.Add(this.userControlGarlaVelPage);
      this.wizardPage2_BluesRecorder.Location = new System.Drawing.Point(0, 0);
      this.wizardPage2_BluesRecorder.Name = "wizardPage2_BluesRecorder";
      this.wizardPage2_BluesRecorder.PrevIndex = 0;
      this.wizardPage2_BluesRecorder.Size = new System.Drawing.Size(500, 311);
      this.wizardPage2_BluesRecorder.TabIndex = 11;
      // 
      // wizardPage1_Welcome
      // 
      this.wizardPage1_Welcome.Controls.Add(this.userControlWelcomePage);
      this.wizardPage1_Welcome.Location = new System.Drawing.Point(0, 0);
      this.wizardPage1_Welcome.Name = "wizardPage1_Welcome";
      this.wizardPage1_Welcome.PrevIndex = -1;
      this.wizardPage1_Welcome.Size = new System.Drawing.Size(500, 311);
      this.wizardPage1_Welcome.Style = Zenvilix.Controls.WizardPageStyle.Welcome;
      this.wizardPage1_Welcome.TabIndex = 10;
      // 
      // wizardPage5_SaveData
      // 
      this.wizardPage5_SaveData.Controls.Add(this.ucSaveSettingsPage);
      this.wizardPage5_SaveData.Location = new System.Drawing.Point(0, 0);
      this.wizardPage5_SaveData.Name = "wizardPage5_SaveData";
      this.wizardPage5_SaveData.PrevIndex = 4;
      this.wizardPage5_SaveData.Size = new System.Drawing.Size(500, 311);
      this.wizardPage5_SaveData.TabIndex = 15;
      // 
      // wizardPage6_Finish
      // 
      this.wizardPage6_Finish.Controls.Add(this.ucFinishPage);
      this.wizardPage6_Finish.Location = new System.Drawing.Point(0, 0);
      this.wizardPage6_Finish.Name = "wizardPage6_Finish";
      this.wizardPage6_Finish.PrevIndex = 4;
      this.wizardPage6_Finish.Size = new System.Drawing.Size(500, 311);
      this.wizardPage6_Finish.Style = Zenvilix.Controls.WizardPageStyle.Finish;
      this.wizardPage6_Finish.TabIndex = 14;
      // 
      // wizardPage3_Fidelio
      // 
      this.wizardPage3_Fidelio.Controls.Add(this.userControlFidelioPage);
      this.wizardPage3_Fidelio.Location = new System.Drawing.Point(0, 0);
      this.wizardPage3_Fidelio.Name = "wizardPage3_Fidelio";
      this.wizardPage3_Fidelio.PrevIndex = 2;
      this.wizardPage3_Fidelio.Size = new System.Drawing.Size(500, 311);
      this.wizardPage3_Fidelio.TabIndex = 12;
      //
      // wizardPage4_PMS
      // 
      this.wizardPage4_PMS.Controls.Add(this.ucGenericPMS);
      this.wizardPage4_PMS.Location = new System.Drawing.Point(0, 0);
      this.wizardPage4_PMS.Name = "wizardPage4_PMS";
      this.wizardPage4_PMS.PrevIndex = 3;
      this.wizardPage4_PMS.Size = new System.Drawing.Size(500, 311);
      this.wizardPage4_PMS.TabIndex = 17;
      // 
      // ucFinishPage
      // 
      this.ucFinishPage.BackColor = System.Drawing.Color.White;
      this.ucFinishPage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ucFinishPage.Location = new System.Drawing.Point(168, 8);
      this.ucFinishPage.Name = "ucFinishPage";
      this.ucFinishPage.Size = new System.Drawing.Size(336, 304);
      this.ucFinishPage.TabIndex = 0;
      // 
      // ucSaveSettingsPage
      // 
      this.ucSaveSettingsPage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ucSaveSettingsPage.Location = new System.Drawing.Point(0, 64);
      this.ucSaveSettingsPage.Name = "ucSaveSettingsPage";
      this.ucSaveSettingsPage.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.ucSaveSettingsPage.Size = new System.Drawing.Size(496, 248);
      this.ucSaveSettingsPage.TabIndex = 6;
      // 
      // userControlFidelioPage
      // 
      this.userControlFidelioPage.FidelioOwnCallCharge = false;
      this.userControlFidelioPage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.userControlFidelioPage.Location = new System.Drawing.Point(0, 64);
      this.userControlFidelioPage.Name = "userControlFidelioPage";
      this.userControlFidelioPage.PortFidelio = "";
      this.userControlFidelioPage.ServerFidelio = "255.255.255.255";
      this.userControlFidelioPage.Size = new System.Drawing.Size(496, 232);
      this.userControlFidelioPage.TabIndex = 4;
      // 
      // ucSelectConnectionType
      // 
      this.ucSelectConnectionType.IsPMSGenericConnection = true;
      this.ucSelectConnectionType.Location = new System.Drawing.Point(0, 59);
      this.ucSelectConnectionType.Name = "ucSelectConnectionType";
      this.ucSelectConnectionType.Size = new System.Drawing.Size(500, 252);
      this.ucSelectConnectionType.TabIndex = 0;
      // 
      // userControlGarlaVelPage
      // 
      this.userControlGarlaVelPage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.userControlGarlaVelPage.Location = new System.Drawing.Point(0, 64);
      this.userControlGarlaVelPage.Name = "userControlGarlaVelPage";
      this.userControlGarlaVelPage.PortGarlaVel = "";
      this.userControlGarlaVelPage.ServerGarlaVel = "127.0.0.1";
      this.userControlGarlaVelPage.Size = new System.Drawing.Size(496, 240);
      this.userControlGarlaVelPage.TabIndex = 2;
      this.userControlGarlaVelPage.UseRecorder = false;
      // 
      // userControlWelcomePage
      // 
      this.userControlWelcomePage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.userControlWelcomePage.BackColor = System.Drawing.Color.White;
      this.userControlWelcomePage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.userControlWelcomePage.Location = new System.Drawing.Point(160, 0);
      this.userControlWelcomePage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.userControlWelcomePage.Name = "userControlWelcomePage";
      this.userControlWelcomePage.Size = new System.Drawing.Size(336, 312);
      this.userControlWelcomePage.TabIndex = 0;
      // 
      // userControlDatabasePage
      // 
      this.userControlDatabasePage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.userControlDatabasePage.Location = new System.Drawing.Point(32, 72);
      this.userControlDatabasePage.Name = "userControlDatabasePage";
      this.userControlDatabasePage.Size = new System.Drawing.Size(448, 224);
      this.userControlDatabasePage.TabIndex = 5;
      // 
      // ucGenericPMS
      // 
      this.ucGenericPMS.Location = new System.Drawing.Point(-1, 64);
      this.ucGenericPMS.Name = "ucGenericPMS";
      this.ucGenericPMS.PortPMS = "";
      this.ucGenericPMS.ServerPMS = "255.255.255.255";
      this.ucGenericPMS.Size = new System.Drawing.Size(500, 233);
      this.ucGenericPMS.TabIndex = 0;
      // 
      // PMSLinkWizard
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(500, 359);
      this.Controls.Add(this.PMSLink_Wizard);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.Name = "PMSLinkWizard";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "$PMS Link configurator";
      this.Load += new System.EventHandler(this.PMSLinkWizard_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PMSLinkWizard_FormClosing);
      this.PMSLink_Wizard.ResumeLayout(false);
      this.wizardPage2a_ConnectionType.ResumeLayout(false);
      this.wizardPage2_BluesRecorder.ResumeLayout(false);
      this.wizardPage1_Welcome.ResumeLayout(false);
      this.wizardPage6_Finish.ResumeLayout(false);
      this.wizardPage5_SaveData.ResumeLayout(false);
      this.wizardPage3_Fidelio.ResumeLayout(false);
      this.wizardPage4_PMS.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private void Nazionalizza()
    {
     
      // Must run after InitializeComponent, since it writes into controls created there; the
      // welcome and finish pages get no title or description here.
      this.Text = clsResourcePMSLink.GetString("IDS_LBL_WIZARD_TITLE");
      // Nazionalizzazione comandi del wizard
      this.PMSLink_Wizard.BackText = clsResourcePMSLink.GetString("IDS_CMD_WIZARD_INDIETRO");
      // This Next text is replaced with the finish text when page 6 is reached.
      this.PMSLink_Wizard.NextText = clsResourcePMSLink.GetString("IDS_CMD_WIZARD_AVANTI");
      this.PMSLink_Wizard.CancelText = clsResourcePMSLink.GetString("IDS_CMD_WIZARD_ANNULLA");

      // Nazionalizzazione testo pagine wizard
      this.wizardPage2_BluesRecorder.Title = clsResourcePMSLink.GetString("IDS_LBL_WIZARDPAGE_TITLEBLUESREC");
      this.wizardPage2_BluesRecorder.Description = clsResourcePMSLink.GetString("IDS_LBL_WIZARDPAGE_DESCRIPTIONBLUESREC");

      this.wizardPage2a_ConnectionType.Title = clsResourcePMSLink.GetString("IDS_LBL_WIZARDPAGE_TITLECONNTYPE");
      this.wizardPage2a_ConnectionType.Description = clsResourcePMSLink.GetString("IDS_LBL_WIZARDPAGE_DESCRIPTIONCONNTYPE");

      this.wizardPage4_PMS.Title = clsResourcePMSLink.GetString("IDS_LBL_WIZARDPAGE_TITLE_GENERICPMS");
      this.wizardPage4_PMS.Description = clsResourcePMSLink.GetString("IDS_LBL_WIZARDPAGE_DESCRIPTIONPMS");

      this.wizardPage3_Fidelio.Title = clsResourcePMSLink.GetString("IDS_LBL_WIZARDPAGE_TITLEFIDELIO");
      this.wizardPage3_Fidelio.Description = clsResourcePMSLink.GetString("IDS_LBL_WIZARDPAGE_DESCRIPTIONFIDELIO");

      this.wizardPage5_SaveData.Title = clsResourcePMSLink.GetString("IDS_LBL_WIZARDPAGE_TITLESAVE");
      this.wizardPage5_SaveData.Description = clsResourcePMSLink.GetString("IDS_LBL_WIZARDPAGE_DESCRIPTIONSAVE");
    }
  }
}
