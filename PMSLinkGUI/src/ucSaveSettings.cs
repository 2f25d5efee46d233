using System.Drawing;
using System.Windows.Forms;

namespace PMSLinkGUI
{
    /// <summary>
    /// Wizard page that stores the settings the other pages hold, then lets the wizard go on to
    /// the finish page.
    /// </summary>
    public class ucSaveSettings : UserControl
    {
        private Label labelSaveSettings;

        public ucSaveSettings()
        {
            InitializeComponent();
        }

        //---------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.labelSaveSettings = new Label();
            this.SuspendLayout();
            // 
            // labelSaveSettings
            // 
            this.labelSaveSettings.Location = new Point(32, 32);
            this.labelSaveSettings.Name = "labelSaveSettings";
            this.labelSaveSettings.Size = new Size(432, 48);
            // 
            // ucSaveSettings
            // 
            this.Controls.Add(this.labelSaveSettings);
            this.Name = "ucSaveSettings";
            this.Size = new Size(496, 248);
            this.ResumeLayout(false);
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Called as the wizard switches to this page, before it turns its buttons off; the
        /// settings are stored once that switch is done.
        /// </summary>
        internal void InitValue()
        {
            labelSaveSettings.Text = string.Empty;
            FindForm().BeginInvoke(new MethodInvoker(SaveSettings));
        }

        private void SaveSettings()
        {
            ((PMSLinkWizard)FindForm()).GetNewUserSettings();
            labelSaveSettings.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_SAVESETTINGS_DONE");
            ((Zenvilix.Controls.Wizard)Parent.Parent).NextEnabled = true;
        }
    }
}
