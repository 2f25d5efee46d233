/*
 * Acts as a wizard page that collects the PMS server IP address and port through a pair of
 * properties. Every change to either field calls EnableNext, which turns the parent wizard's Next
 * button on or off depending on whether the input is complete.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace PMSLinkGUI
{
    public partial class ucGenericPMS : UserControl
    {
        #region Variables 
        /// <summary>
        /// Refreshed from the control's grandparent on every EnableNext call.
        /// </summary>
        private Zenvilix.Controls.Wizard m_oWizard = null;
        #endregion

        #region Properties 

        public string ServerPMS
        {
            set { this.m_txtGenericoIP.Text = value; }
            get { return this.m_txtGenericoIP.Text; }
        }

        public string PortPMS
        {
            get { return m_txtPortaGenericPMS.Text; }
            set { this.m_txtPortaGenericPMS.Text = value; }
        }
        #endregion
        #region Constructor 
        public ucGenericPMS()
        {
            InitializeComponent();
        }
        # endregion 
        #region Public  Methods

        /// <summary>
        /// Assumes the control sits in a container whose parent is the Wizard; the direct cast
        /// throws if it is another type. Next is enabled only for a valid IP together with a
        /// non-empty port, so a valid IP with an empty port leaves it disabled.
        /// </summary>
        internal void EnableNext()
        {
            if (this.DesignMode) return;

            // abilita il bottone next del Wizard se sono stati inseriti il server 
            // ed la porta del pms
            m_oWizard = (Zenvilix.Controls.Wizard) this.Parent.Parent;

            if (m_oWizard != null)
            {
                if ((m_txtGenericoIP.IsValidIP() == false) || string.IsNullOrEmpty(this.PortPMS))
                    m_oWizard.NextEnabled = false;
                else
                    m_oWizard.NextEnabled = true;
            }
        }

        #endregion


        #region Private Methods
        /// <summary>
        /// Localizes the labels only at run time, skipping the designer.
        /// </summary>
        private void ucGenericPMS_Load(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            Nazionalizza();
        }

        /// <summary>
        /// Nazionalizza le stringhe di caption 
        /// </summary>
        private void Nazionalizza()
        {
            m_lblGenericoPMS.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_PMS_SERVER");
            m_lblPortaGenericoPMS.Text = PMSLinkLibrary.clsResourcePMSLink.GetString("IDS_LBL_PMS_PORT");
        }

        private void m_txtGenericoIP_TextChanged(object sender, EventArgs e)
        {
            EnableNext();
        }

        private void m_txtPortaGenericPMS_TextChanged(object sender, EventArgs e)
        {
            EnableNext();
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
