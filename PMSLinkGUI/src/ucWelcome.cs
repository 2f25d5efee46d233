/*
 * Places a bold title and a taller text label at fixed positions and fills both from the localized
 * resources once, in the constructor; nothing changes them afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PMSLinkGUI
{
    /// <summary>
    /// First wizard page: a welcome title and a short text beside the welcome image.
    /// </summary>
    public class ucWelcome : UserControl
    {
        private Label labelWelcomeTitle;
        private Label labelWelcomeText;

        public ucWelcome()
        {
            InitializeComponent();
            Nazionalizza();
        }

        //---------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.labelWelcomeTitle = new Label();
            this.labelWelcomeText = new Label();
            this.SuspendLayout();
            // 
            // labelWelcomeTitle
            // 
            this.labelWelcomeTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.labelWelcomeTitle.Location = new Point(16, 16);
            this.labelWelcomeTitle.Name = "labelWelcomeTitle";
            this.labelWelcomeTitle.Size = new Size(304, 48);
            // 
            // labelWelcomeText
            // 
            this.labelWelcomeText.Location = new Point(16, 80);
            this.labelWelcomeText.Name = "labelWelcomeText";
            this.labelWelcomeText.Size = new Size(304, 200);
            // 
            // ucWelcome
            // 
            this.Controls.Add(this.labelWelcomeTitle);
            this.Controls.Add(this.labelWelcomeText);
            this.Name = "ucWelcome";
            this.Size = new Size(336, 312);
            this.ResumeLayout(false);
        }

        //---------------------------------------------------------------------
        private void Nazionalizza()
        {
            this.labelWelcomeTitle.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_WELCOME_TITLE");
            this.labelWelcomeText.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_WELCOME_TEXT");
        }
    }
}
