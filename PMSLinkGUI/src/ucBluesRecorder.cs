/*
 * A wizard page that edits three settings: whether a call recorder is used, its server address and
 * its port. The address is kept in a private field. The radio button handlers and the IP box
 * handler write it, and the Load handler reads it once to choose a radio button. Every change to
 * the radio buttons, the IP box or the port runs EnableNext, which finds the parent wizard and
 * switches its Next button on or off. The port box is hidden, so the port only arrives through
 * PortGarlaVel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PMSLinkGUI
{
    /// <summary>
    /// Wizard page choosing whether a call recorder is used and whether it runs on this PC or at
    /// another address. Changes to the address or port re-evaluate the wizard's Next button.
    /// </summary>
    public class ucBluesRecorder : UserControl
    {
        /// <summary>
        /// Backing field for ServerGarlaVel. It stays null until the host or a handler sets it.
        /// Choosing this PC sets it to the loopback address; choosing another PC sets it to the IP
        /// box text.
        /// </summary>
        private string _servergarlavel;

        private System.ComponentModel.IContainer components;
        private Label labelBluesRecorder_Port;
        private Label labelBluesRecorder_IP;
        private Label labelBluesRecorderWhere;
        private RadioButton radioButtonBluesRecorderAnotherPC;
        private RadioButton radioButtonBluesRecorderThisPc;
        /// <summary>
        /// Hidden and placed outside panelRecorderBLP, so unchecking the recorder checkbox never
        /// disables it. It is configured for whole numbers only.
        /// </summary>
        private ZenvilixLibrary.NumericTextBox textBoxBluesRecorder_Port;
        private ZenvilixLibrary.ucIPAddess textBoxBluesRecorder_IP;
        private Label labelWarningBLP;
        private CheckBox checkBoxUseRecorder;
        private Panel panelRecorderBLP;

        public ucBluesRecorder()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the resource strings replace the designer's
            // $-prefixed placeholder texts. In the opposite order, the placeholders would
            // overwrite them.
            Nazionalizza();
        }

        //---------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //---------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.labelBluesRecorder_Port = new Label();
            this.labelBluesRecorder_IP = new Label();
            this.labelBluesRecorderWhere = new Label();
            this.radioButtonBluesRecorderAnotherPC = new RadioButton();
            this.radioButtonBluesRecorderThisPc = new RadioButton();
            this.textBoxBluesRecorder_IP = new ZenvilixLibrary.ucIPAddess();
            this.textBoxBluesRecorder_Port = new ZenvilixLibrary.NumericTextBox();
            this.labelWarningBLP = new Label();
            this.checkBoxUseRecorder = new CheckBox();
            this.panelRecorderBLP = new Panel();
            this.panelRecorderBLP.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelBluesRecorder_Port
            // 
            this.labelBluesRecorder_Port.AutoSize = true;
            this.labelBluesRecorder_Port.Location = new Point(19, 212);
            this.labelBluesRecorder_Port.Name = "labelBluesRecorder_Port";
            this.labelBluesRecorder_Port.Size = new Size(151, 13);
            this.labelBluesRecorder_Port.TabIndex = 5;
            this.labelBluesRecorder_Port.Text = "$La porta del Blue's Recorder:";
            this.labelBluesRecorder_Port.Visible = false;
            this.labelBluesRecorder_Port.Click += new EventHandler(this.label_GarlaVel_Port_Click);
            // 
            // labelBluesRecorder_IP
            // 
            this.labelBluesRecorder_IP.AutoSize = true;
            this.labelBluesRecorder_IP.Location = new Point(72, 70);
            this.labelBluesRecorder_IP.Name = "labelBluesRecorder_IP";
            this.labelBluesRecorder_IP.Size = new Size(70, 13);
            this.labelBluesRecorder_IP.TabIndex = 3;
            this.labelBluesRecorder_IP.Text = "$Indirizzo IP:";
            // 
            // labelBluesRecorderWhere
            // 
            this.labelBluesRecorderWhere.AutoSize = true;
            this.labelBluesRecorderWhere.Location = new Point(0, 0);
            this.labelBluesRecorderWhere.Name = "labelBluesRecorderWhere";
            this.labelBluesRecorderWhere.Size = new Size(139, 13);
            this.labelBluesRecorderWhere.TabIndex = 0;
            this.labelBluesRecorderWhere.Text = "$Il Blue's Recorder si trova:";
            // 
            // radioButtonBluesRecorderAnotherPC
            // 
            this.radioButtonBluesRecorderAnotherPC.AutoSize = true;
            this.radioButtonBluesRecorderAnotherPC.Location = new Point(36, 48);
            this.radioButtonBluesRecorderAnotherPC.Name = "radioButtonBluesRecorderAnotherPC";
            this.radioButtonBluesRecorderAnotherPC.Size = new Size(116, 17);
            this.radioButtonBluesRecorderAnotherPC.TabIndex = 2;
            this.radioButtonBluesRecorderAnotherPC.Text = "$Su altro computer";
            this.radioButtonBluesRecorderAnotherPC.UseVisualStyleBackColor = true;
            this.radioButtonBluesRecorderAnotherPC.CheckedChanged += new EventHandler(this.radioButtonBluesRecorderAnotherPC_CheckedChanged);
            // 
            // radioButtonBluesRecorderThisPc
            // 
            this.radioButtonBluesRecorderThisPc.AutoSize = true;
            this.radioButtonBluesRecorderThisPc.Checked = true;
            this.radioButtonBluesRecorderThisPc.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.radioButtonBluesRecorderThisPc.Location = new Point(36, 22);
            this.radioButtonBluesRecorderThisPc.Name = "radioButtonBluesRecorderThisPc";
            this.radioButtonBluesRecorderThisPc.Size = new Size(127, 17);
            this.radioButtonBluesRecorderThisPc.TabIndex = 1;
            this.radioButtonBluesRecorderThisPc.TabStop = true;
            this.radioButtonBluesRecorderThisPc.Text = "$Su questo computer";
            this.radioButtonBluesRecorderThisPc.UseVisualStyleBackColor = true;
            this.radioButtonBluesRecorderThisPc.CheckedChanged += new EventHandler(this.radioButtonBluesRecorderThisPc_CheckedChanged);
            // 
            // textBoxBluesRecorder_IP
            // 
            this.textBoxBluesRecorder_IP.BackColor = SystemColors.Control;
            this.textBoxBluesRecorder_IP.Cursor = Cursors.IBeam;
            this.textBoxBluesRecorder_IP.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.textBoxBluesRecorder_IP.Location = new Point(168, 64);
            this.textBoxBluesRecorder_IP.Margin = new Padding(0);
            this.textBoxBluesRecorder_IP.MinimumSize = new Size(104, 24);
            this.textBoxBluesRecorder_IP.Name = "textBoxBluesRecorder_IP";
            this.textBoxBluesRecorder_IP.Size = new Size(136, 24);
            this.textBoxBluesRecorder_IP.TabIndex = 4;
            this.textBoxBluesRecorder_IP.Text = "127.0.0.1";
            this.textBoxBluesRecorder_IP.TextChanged += new EventHandler(this.textBoxBluesRecorderIP_TextChanged);
            // 
            // textBoxBluesRecorder_Port
            // 
            this.textBoxBluesRecorder_Port.DecimalValue = false;
            this.textBoxBluesRecorder_Port.Location = new Point(272, 208);
            this.textBoxBluesRecorder_Port.MaxIntValue = int.MaxValue;
            this.textBoxBluesRecorder_Port.MaxNumDecimal = 2;
            this.textBoxBluesRecorder_Port.Name = "textBoxBluesRecorder_Port";
            this.textBoxBluesRecorder_Port.Size = new Size(48, 21);
            this.textBoxBluesRecorder_Port.TabIndex = 6;
            this.textBoxBluesRecorder_Port.TextAlign = HorizontalAlignment.Right;
            this.textBoxBluesRecorder_Port.Visible = false;
            this.textBoxBluesRecorder_Port.TextChanged += new EventHandler(this.textBoxBluesRecorder_Port_TextChanged);
            // 
            // labelWarningBLP
            // 
            this.labelWarningBLP.Location = new Point(5, 104);
            this.labelWarningBLP.Name = "labelWarningBLP";
            this.labelWarningBLP.Size = new Size(443, 40);
            this.labelWarningBLP.TabIndex = 7;
            this.labelWarningBLP.Text = "$Assicurarsi di aver configurato nella connessione al centralino di Blue’s una connessione con funzionalità di tipo ‘hotel BLP’";
            // 
            // checkBoxUseRecorder
            // 
            this.checkBoxUseRecorder.AutoSize = true;
            this.checkBoxUseRecorder.Location = new Point(24, 24);
            this.checkBoxUseRecorder.Name = "checkBoxUseRecorder";
            this.checkBoxUseRecorder.Size = new Size(451, 17);
            this.checkBoxUseRecorder.TabIndex = 8;
            this.checkBoxUseRecorder.Text = "$Blue’s Recorder è stato configurato per la connessione con funzionalità Hotel di tipo BLP";
            this.checkBoxUseRecorder.UseVisualStyleBackColor = true;
            this.checkBoxUseRecorder.CheckedChanged += new EventHandler(this.checkBoxUseRecorder_CheckedChanged);
            // 
            // panelRecorderBLP
            // 
            this.panelRecorderBLP.Controls.Add(this.labelBluesRecorderWhere);
            this.panelRecorderBLP.Controls.Add(this.radioButtonBluesRecorderThisPc);
            this.panelRecorderBLP.Controls.Add(this.textBoxBluesRecorder_IP);
            this.panelRecorderBLP.Controls.Add(this.labelWarningBLP);
            this.panelRecorderBLP.Controls.Add(this.radioButtonBluesRecorderAnotherPC);
            this.panelRecorderBLP.Controls.Add(this.labelBluesRecorder_IP);
            this.panelRecorderBLP.Location = new Point(40, 48);
            this.panelRecorderBLP.Name = "panelRecorderBLP";
            this.panelRecorderBLP.Size = new Size(448, 152);
            this.panelRecorderBLP.TabIndex = 9;
            // 
            // ucBluesRecorder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelRecorderBLP);
            this.Controls.Add(this.checkBoxUseRecorder);
            this.Controls.Add(this.textBoxBluesRecorder_Port);
            this.Controls.Add(this.labelBluesRecorder_Port);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "ucBluesRecorder";
            this.Size = new Size(496, 248);
            this.Load += new EventHandler(this.ucGarlaVel_Load);
            this.panelRecorderBLP.ResumeLayout(false);
            this.panelRecorderBLP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //---------------------------------------------------------------------
        private void Nazionalizza()
        {
            this.checkBoxUseRecorder.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_USEBLUESRECORDER");
            this.labelBluesRecorder_Port.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_BLUESRECORDER_PORT");
            this.labelBluesRecorder_IP.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_BLUESRECORDER_IP");
            this.labelBluesRecorderWhere.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_BLUESRECORDERWHERE");
            this.radioButtonBluesRecorderAnotherPC.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_BTN_BLUESRECORDERANOTHERPC");
            this.radioButtonBluesRecorderThisPc.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_BTN_BLUESRECORDERTHISPC");
            this.labelWarningBLP.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_WARNINGBLP");
        }

        //---------------------------------------------------------------------
        public bool UseRecorder
        {
            // Reads and writes the checkbox directly. A write that changes the value raises
            // checkboxUseRecorder_CheckedChanged, which enables or disables the panel at once.
            get { return checkBoxUseRecorder.Checked; }
            set { checkBoxUseRecorder.Checked = value; }
        }

        //---------------------------------------------------------------------
        public string ServerGarlaVel
        {
            // Plain field access. Writing it does not touch the controls, which read it only in
            // the Load handler.
            get { return _servergarlavel; }
            set { _servergarlavel = value; }
        }

        //---------------------------------------------------------------------
        public string PortGarlaVel
        {
            // Goes straight to the hidden port box. A write that changes the text triggers the
            // port TextChanged handler and therefore EnableNext.
            get { return textBoxBluesRecorder_Port.Text; }
            set { textBoxBluesRecorder_Port.Text = value; }
        }

        //---------------------------------------------------------------------
        private void label_GarlaVel_Port_Click(object sender, EventArgs e)
        {

        }

        //---------------------------------------------------------------------
        private void ucGarlaVel_Load(object sender, EventArgs e)
        {
            // A missing, empty or loopback address selects this PC. Any other value goes into the
            // IP box, whose TextChanged stores it back and re-runs EnableNext.
            if ((ServerGarlaVel == "127.0.0.1") || String.IsNullOrEmpty(ServerGarlaVel))
            {
                radioButtonBluesRecorderThisPc.Checked = true;
            }
            else
            {
                // The box is filled first, since checking another PC takes the address from it.
                textBoxBluesRecorder_IP.Text = ServerGarlaVel;
                radioButtonBluesRecorderAnotherPC.Checked = true;
            }
            // The checkbox starts unchecked, so no CheckedChanged fires unless UseRecorder was
            // changed. Calling the handler here makes the panel match the current state.
            checkBoxUseRecorder_CheckedChanged(null, null);
            // This PC is already checked by the designer, so checking it again raises no event;
            // the IP box state is applied explicitly.
            EnableTextBoxIp();
        }

        //---------------------------------------------------------------------
        private void radioButtonBluesRecorderThisPc_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons raise CheckedChanged when the choice switches, one unchecking and
            // one checking. Only the handler of the newly checked button writes the address and
            // updates Next.
            this.EnableTextBoxIp();
            if (radioButtonBluesRecorderThisPc.Checked)
            {
                // Choosing this PC always stores the loopback address, whatever the IP box holds.
                ServerGarlaVel = "127.0.0.1";
                EnableNext();
            }
        }

        //---------------------------------------------------------------------
        private void EnableTextBoxIp()
        {
            // For example, with "Su altro computer" checked the box is enabled; with this PC
            // checked it is disabled and keeps its last text.
            textBoxBluesRecorder_IP.Enabled = radioButtonBluesRecorderAnotherPC.Checked;
        }

        //---------------------------------------------------------------------
        private void radioButtonBluesRecorderAnotherPC_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableTextBoxIp();
            if (radioButtonBluesRecorderAnotherPC.Checked)
            {
                // Focus is set after EnableTextBoxIp because a disabled box cannot take focus.
                this.textBoxBluesRecorder_IP.Focus();
                // Choosing another PC again takes the address the IP box still holds.
                ServerGarlaVel = textBoxBluesRecorder_IP.Text;
                EnableNext();
            }
        }

        //---------------------------------------------------------------------
        private void textBoxBluesRecorderIP_TextChanged(object sender, EventArgs e)
        {
            // Any text change is stored as the address, even a partial entry such as "192.168".
            // EnableNext then rejects it through IsValidIP until the address is complete.
            ServerGarlaVel = textBoxBluesRecorder_IP.Text;
            EnableNext();
        }

        /// <summary>
        /// Overwritten on every EnableNext call rather than cached.
        /// </summary>
        private Zenvilix.Controls.Wizard wizard;
        internal void EnableNext()
        {
            // Skips the cast while the page is shown in the designer, where it has no wizard
            // parent.
            if (this.DesignMode)
                return;
            // Requires a Wizard as grandparent; the cast throws otherwise.
            wizard = (Zenvilix.Controls.Wizard)Parent.Parent;
            // Casting a null grandparent gives null, so a page whose parent has no parent returns
            // here without changing anything.
            if (wizard != null)
            {
                // The port box is hidden, so Next can only turn on once PortGarlaVel has been set
                // from code. On this PC only the port is checked.
                if (radioButtonBluesRecorderThisPc.Checked)
                {
                    if (String.IsNullOrEmpty(this.PortGarlaVel))
                        wizard.NextEnabled = false;
                    else
                        wizard.NextEnabled = true;
                    return;
                }
                if (!this.textBoxBluesRecorder_IP.IsValidIP() || string.IsNullOrEmpty(this.PortGarlaVel))
                {
                    wizard.NextEnabled = false;
                    return;
                }
                wizard.NextEnabled = true;
            }
        }

        private void textBoxBluesRecorder_Port_TextChanged(object sender, EventArgs e)
        {
            // Keeps Next in step with the port for both choices, since each branch of EnableNext
            // checks PortGarlaVel.
            this.EnableNext();
        }

        private void checkBoxUseRecorder_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking disables the whole panel but keeps its values.
            panelRecorderBLP.Enabled = this.checkBoxUseRecorder.Checked;
        }
    }
}
