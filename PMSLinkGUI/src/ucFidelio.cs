/*
 * Provides a wizard page that collects a Fidelio server IP address, a port and a choice of which
 * side calculates call costs. The constructor builds the controls, then replaces their designer
 * texts with localized resource strings. Every edit of the IP or port runs EnableNext, which turns
 * the parent wizard's Next button on only when both values are usable. The hidden checkbox holds
 * the cost flag: the radio buttons write it, and Load copies it back into the radio buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PMSLinkGUI
{
    public class ucFidelio : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label labelFidelioServer;
        private Label labelFidelio_Port;
        private ZenvilixLibrary.NumericTextBox textBoxFidelio_Port;
        private ZenvilixLibrary.ucIPAddess textBox_FidelioIP;
        /// <summary>
        /// Never shown to the user, but its Checked state is the value FidelioOwnCallCharge reads
        /// and writes.
        /// </summary>
        private CheckBox checkBoxFidelioCharge;
        private RadioButton radioButtonFidelioCalcola;
        private RadioButton radioButtonBluesCalcola;

        public ucFidelio()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the labels it rewrites only exist after
            // that call.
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
            this.labelFidelioServer = new Label();
            this.labelFidelio_Port = new Label();
            this.textBoxFidelio_Port = new ZenvilixLibrary.NumericTextBox();
            this.textBox_FidelioIP = new ZenvilixLibrary.ucIPAddess();
            this.checkBoxFidelioCharge = new CheckBox();
            this.radioButtonFidelioCalcola = new RadioButton();
            this.radioButtonBluesCalcola = new RadioButton();
            this.SuspendLayout();
            // 
            // labelFidelioServer
            // 
            this.labelFidelioServer.AutoSize = true;
            this.labelFidelioServer.Location = new Point(19, 24);
            this.labelFidelioServer.Name = "labelFidelioServer";
            this.labelFidelioServer.Size = new Size(114, 13);
            this.labelFidelioServer.TabIndex = 12;
            this.labelFidelioServer.Text = "$Indirizzo IP di Fidelio:";
            // 
            // labelFidelio_Port
            // 
            this.labelFidelio_Port.AutoSize = true;
            this.labelFidelio_Port.Location = new Point(19, 52);
            this.labelFidelio_Port.Name = "labelFidelio_Port";
            this.labelFidelio_Port.Size = new Size(87, 13);
            this.labelFidelio_Port.TabIndex = 10;
            this.labelFidelio_Port.Text = "$Porta di Fidelio:";
            // 
            // textBoxFidelio_Port
            // 
            this.textBoxFidelio_Port.DecimalValue = false;
            this.textBoxFidelio_Port.ImeMode = ImeMode.On;
            this.textBoxFidelio_Port.Location = new Point(264, 48);
            this.textBoxFidelio_Port.MaxIntValue = int.MaxValue;
            this.textBoxFidelio_Port.MaxLength = 12;
            this.textBoxFidelio_Port.MaxNumDecimal = 0;
            this.textBoxFidelio_Port.Name = "textBoxFidelio_Port";
            this.textBoxFidelio_Port.Size = new Size(56, 21);
            this.textBoxFidelio_Port.TabIndex = 1;
            this.textBoxFidelio_Port.TextAlign = HorizontalAlignment.Right;
            this.textBoxFidelio_Port.TextChanged += new EventHandler(this.textBoxFidelio_Port_TextChanged);
            // 
            // textBox_FidelioIP
            // 
            this.textBox_FidelioIP.BackColor = SystemColors.Control;
            this.textBox_FidelioIP.Cursor = Cursors.IBeam;
            this.textBox_FidelioIP.Location = new Point(192, 20);
            this.textBox_FidelioIP.Margin = new Padding(0);
            this.textBox_FidelioIP.MinimumSize = new Size(104, 24);
            this.textBox_FidelioIP.Name = "textBox_FidelioIP";
            this.textBox_FidelioIP.Size = new Size(136, 24);
            this.textBox_FidelioIP.TabIndex = 0;
            this.textBox_FidelioIP.Text = "255.255.255.255";
            this.textBox_FidelioIP.TextChanged += new EventHandler(this.textBox_FidelioIP_TextChanged);
            // 
            // checkBoxFidelioCharge
            // 
            this.checkBoxFidelioCharge.AutoSize = true;
            this.checkBoxFidelioCharge.Location = new Point(24, 216);
            this.checkBoxFidelioCharge.Name = "checkBoxFidelioCharge";
            this.checkBoxFidelioCharge.Size = new Size(198, 17);
            this.checkBoxFidelioCharge.TabIndex = 13;
            this.checkBoxFidelioCharge.Text = "$Fidelio calcola i costi della chiamata";
            this.checkBoxFidelioCharge.UseVisualStyleBackColor = true;
            this.checkBoxFidelioCharge.Visible = false;
            this.checkBoxFidelioCharge.CheckedChanged += new EventHandler(this.checkBoxFidelioCharge_CheckedChanged);
            // 
            // radioButtonFidelioCalcola
            // 
            this.radioButtonFidelioCalcola.AutoSize = true;
            this.radioButtonFidelioCalcola.Location = new Point(24, 80);
            this.radioButtonFidelioCalcola.Name = "radioButtonFidelioCalcola";
            this.radioButtonFidelioCalcola.Size = new Size(197, 17);
            this.radioButtonFidelioCalcola.TabIndex = 14;
            this.radioButtonFidelioCalcola.TabStop = true;
            this.radioButtonFidelioCalcola.Text = "$Fidelio calcola i costi della chiamata";
            this.radioButtonFidelioCalcola.UseVisualStyleBackColor = true;
            this.radioButtonFidelioCalcola.CheckedChanged += new EventHandler(this.radioButtonFidelioCalcola_CheckedChanged);
            // 
            // radioButtonBluesCalcola
            // 
            this.radioButtonBluesCalcola.AutoSize = true;
            this.radioButtonBluesCalcola.Location = new Point(24, 104);
            this.radioButtonBluesCalcola.Name = "radioButtonBluesCalcola";
            this.radioButtonBluesCalcola.Size = new Size(188, 17);
            this.radioButtonBluesCalcola.TabIndex = 15;
            this.radioButtonBluesCalcola.TabStop = true;
            this.radioButtonBluesCalcola.Text = "$Blue’s calcola i costi della chiamat";
            this.radioButtonBluesCalcola.UseVisualStyleBackColor = true;
            this.radioButtonBluesCalcola.CheckedChanged += new EventHandler(this.radioButtonBluesCalcola_CheckedChanged);
            // 
            // ucFidelio
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.radioButtonBluesCalcola);
            this.Controls.Add(this.radioButtonFidelioCalcola);
            this.Controls.Add(this.checkBoxFidelioCharge);
            this.Controls.Add(this.textBoxFidelio_Port);
            this.Controls.Add(this.textBox_FidelioIP);
            this.Controls.Add(this.labelFidelioServer);
            this.Controls.Add(this.labelFidelio_Port);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "ucFidelio";
            this.Size = new Size(496, 248);
            this.Load += new EventHandler(this.ucFidelio_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        //---------------------------------------------------------------------
        private void Nazionalizza()
        {
            this.labelFidelioServer.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_FIDELIOSERVER");
            this.labelFidelio_Port.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_FIDELIO_PORT");
            this.checkBoxFidelioCharge.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_CHK_FIDELIOCHARGE");
            // Uses the same resource key as the checkbox, so both show identical text.
            this.radioButtonFidelioCalcola.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_CHK_FIDELIOCHARGE");
            this.radioButtonBluesCalcola.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_CHK_BLUESCHARGE");
        }

        //---------------------------------------------------------------------
        public string ServerFidelio
        {
            get { return textBox_FidelioIP.Text; }
            set { textBox_FidelioIP.Text = value; }
        }
        //---------------------------------------------------------------------
        public string PortFidelio
        {
            get { return textBoxFidelio_Port.Text; }
            set { textBoxFidelio_Port.Text = value; }
        }
        //---------------------------------------------------------------------
        public bool FidelioOwnCallCharge
        {
            get { return checkBoxFidelioCharge.Checked; }
            set { checkBoxFidelioCharge.Checked = value; }
        }
        //---------------------------------------------------------------------
        private void textBox_FidelioIP_TextChanged(object sender, EventArgs e)
        {
            EnableNext();
        }

        private void textBoxFidelio_Port_TextChanged(object sender, EventArgs e)
        {
            EnableNext();
        }

        //---------------------------------------------------------------------
        private Zenvilix.Controls.Wizard wizard;
        /// <summary>
        /// Stores the grandparent in the wizard field on each call instead of resolving it once.
        /// </summary>
        internal void EnableNext()
        {
            if (this.DesignMode)
                return;
            // The explicit cast throws if the grandparent is not a Wizard, so the control must be
            // nested two levels inside one before any text change fires.
            wizard = (Zenvilix.Controls.Wizard)Parent.Parent;
            if (wizard != null)
            {
                // For example, a valid IP with an empty port still disables Next.
                if (!this.textBox_FidelioIP.IsValidIP() || String.IsNullOrEmpty(this.PortFidelio))
                {
                    wizard.NextEnabled = false;
                    return;
                }
                wizard.NextEnabled = true;
            }
        }

        private void checkBoxFidelioCharge_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButtonFidelioCalcola_CheckedChanged(object sender, EventArgs e)
        {
            FidelioOwnCallCharge = true;
        }

        private void radioButtonBluesCalcola_CheckedChanged(object sender, EventArgs e)
        {
            FidelioOwnCallCharge = false;
        }

        /// <summary>
        /// Reverses the radio handlers: the stored flag picks which radio button starts checked.
        /// </summary>
        private void ucFidelio_Load(object sender, EventArgs e)
        {
            if (FidelioOwnCallCharge)
                radioButtonFidelioCalcola.Checked = true;
            else
                radioButtonBluesCalcola.Checked = true;
        }
    }
}
