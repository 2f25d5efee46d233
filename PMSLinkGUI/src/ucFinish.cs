/*
 * Lays out a title, a text and a check box that starts ticked, then fills their captions from the
 * localized resources in the constructor, so the strings are fixed when the page is created. The
 * check box is public so that code outside the page can read its state.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PMSLinkGUI
{
    /// <summary>
    /// Last wizard page: the configuration is done, and the service may be started on Finish.
    /// </summary>
    public class ucFinish : UserControl
    {
        private Label labelFinishTitle;
        private Label labelFinishText;
        public CheckBox checkBoxFinishAvviaServizio;

        public ucFinish()
        {
            InitializeComponent();
            Nazionalizza();
        }

        //---------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.labelFinishTitle = new Label();
            this.labelFinishText = new Label();
            this.checkBoxFinishAvviaServizio = new CheckBox();
            this.SuspendLayout();
            // 
            // labelFinishTitle
            // 
            this.labelFinishTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.labelFinishTitle.Location = new Point(16, 16);
            this.labelFinishTitle.Name = "labelFinishTitle";
            this.labelFinishTitle.Size = new Size(304, 48);
            // 
            // labelFinishText
            // 
            this.labelFinishText.Location = new Point(16, 80);
            this.labelFinishText.Name = "labelFinishText";
            this.labelFinishText.Size = new Size(304, 120);
            // 
            // checkBoxFinishAvviaServizio
            // 
            this.checkBoxFinishAvviaServizio.AutoSize = true;
            this.checkBoxFinishAvviaServizio.Checked = true;
            this.checkBoxFinishAvviaServizio.Location = new Point(16, 216);
            this.checkBoxFinishAvviaServizio.Name = "checkBoxFinishAvviaServizio";
            this.checkBoxFinishAvviaServizio.TabIndex = 0;
            // 
            // ucFinish
            // 
            this.Controls.Add(this.labelFinishTitle);
            this.Controls.Add(this.labelFinishText);
            this.Controls.Add(this.checkBoxFinishAvviaServizio);
            this.Name = "ucFinish";
            this.Size = new Size(336, 304);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //---------------------------------------------------------------------
        private void Nazionalizza()
        {
            this.labelFinishTitle.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_FINISH_TITLE");
            this.labelFinishText.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_FINISH_TEXT");
            this.checkBoxFinishAvviaServizio.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_CHK_FINISH_AVVIASERVIZIO");
        }
    }
}
