/*
 * Fills a fixed-size dialog with localized captions when it loads. The caller sets sSerialCode and
 * IsGenericConnection before showing it, because About_Load reads both only once, at load time.
 * The OK button is both AcceptButton and DialogResult.OK, so Enter or a click closes the dialog
 * when it is shown modally.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PMSLinkGUI
{
    /// <summary>
    /// Shows the program name, the serial code stored by the service and the connection type.
    /// </summary>
    public class About : Form
    {
        /// <summary>
        /// Chooses which connection-type string follows the connection caption; false selects the
        /// IDS_BTN_CONNTYPE_FIDELIO text.
        /// </summary>
        public bool IsGenericConnection;
        public string sSerialCode = string.Empty;

        private Label labelProgName;
        private Label labelSerial;
        private Label labelConnection;
        private Button buttonOK;

        public About()
        {
            InitializeComponent();
        }

        //---------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.labelProgName = new Label();
            this.labelSerial = new Label();
            this.labelConnection = new Label();
            this.buttonOK = new Button();
            this.SuspendLayout();
            // 
            // labelProgName
            // 
            this.labelProgName.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.labelProgName.Location = new Point(16, 16);
            this.labelProgName.Name = "labelProgName";
            this.labelProgName.Size = new Size(288, 24);
            // 
            // labelSerial
            // 
            this.labelSerial.Location = new Point(16, 56);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new Size(288, 16);
            // 
            // labelConnection
            // 
            this.labelConnection.Location = new Point(16, 80);
            this.labelConnection.Name = "labelConnection";
            this.labelConnection.Size = new Size(288, 16);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(229, 112);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 0;
            // 
            // About
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new Size(320, 148);
            this.Controls.Add(this.labelProgName);
            this.Controls.Add(this.labelSerial);
            this.Controls.Add(this.labelConnection);
            this.Controls.Add(this.buttonOK);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.About_Load);
            this.ResumeLayout(false);
        }

        //---------------------------------------------------------------------
        private void About_Load(object sender, EventArgs e)
        {
            this.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_MENUITEM_ABOUT");
            this.labelProgName.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_PROGNAME");
            // An empty serial leaves the label as the localized caption followed by a single
            // space.
            this.labelSerial.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_ABOUT_SERIAL") + " " + sSerialCode;
            this.labelConnection.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_ABOUT_CONNECTION") + " "
                + PMSLinkLibrary.clsResourcePMSLink.GetString(IsGenericConnection ? "IDS_BTN_CONNTYPE_GENERICPMS" : "IDS_BTN_CONNTYPE_FIDELIO");
            this.buttonOK.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_CMD_OK");
        }
    }
}
