/*
 * Offers two radio buttons that share this control as their container, so checking one clears the
 * other; the first option starts checked. Their captions come from the same resource keys the
 * About dialog uses for the connection type.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PMSLinkGUI
{
    /// <summary>
    /// Wizard page choosing the hotel system: Fidelio or a generic PMS.
    /// </summary>
    public class ucSelectConnectionType : UserControl
    {
        private RadioButton radioButtonFidelio;
        private RadioButton radioButtonGenericPMS;

        public ucSelectConnectionType()
        {
            InitializeComponent();
            Nazionalizza();
        }

        //---------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.radioButtonFidelio = new RadioButton();
            this.radioButtonGenericPMS = new RadioButton();
            this.SuspendLayout();
            // 
            // radioButtonFidelio
            // 
            this.radioButtonFidelio.AutoSize = true;
            this.radioButtonFidelio.Checked = true;
            this.radioButtonFidelio.Location = new Point(40, 32);
            this.radioButtonFidelio.Name = "radioButtonFidelio";
            this.radioButtonFidelio.TabIndex = 0;
            this.radioButtonFidelio.TabStop = true;
            // 
            // radioButtonGenericPMS
            // 
            this.radioButtonGenericPMS.AutoSize = true;
            this.radioButtonGenericPMS.Location = new Point(40, 64);
            this.radioButtonGenericPMS.Name = "radioButtonGenericPMS";
            this.radioButtonGenericPMS.TabIndex = 1;
            // 
            // ucSelectConnectionType
            // 
            this.Controls.Add(this.radioButtonFidelio);
            this.Controls.Add(this.radioButtonGenericPMS);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "ucSelectConnectionType";
            this.Size = new Size(500, 252);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //---------------------------------------------------------------------
        private void Nazionalizza()
        {
            this.radioButtonFidelio.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_BTN_CONNTYPE_FIDELIO");
            this.radioButtonGenericPMS.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_BTN_CONNTYPE_GENERICPMS");
        }

        //---------------------------------------------------------------------
        public bool IsPMSGenericConnection
        {
            get { return radioButtonGenericPMS.Checked; }
            set
            {
                // Checking one button is enough, because the group unchecks the other; the getter
                // then reads true only for the generic option.
                if (value)
                    radioButtonGenericPMS.Checked = true;
                else
                    radioButtonFidelio.Checked = true;
            }
        }
    }
}
