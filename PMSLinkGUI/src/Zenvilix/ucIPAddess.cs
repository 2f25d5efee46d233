/*
 * Wraps a single docked text box and exposes its text as the control's Text. Its TextChanged is
 * forwarded as the control's own event, so listeners on the control see each edit. Validation
 * happens only when IsValidIP is called; nothing stops an invalid address from being typed.
 */
using System;
using System.Windows.Forms;

namespace ZenvilixLibrary
{
    /// <summary>
    /// An IPv4 address box: Text is the address as typed, IsValidIP tells whether it is four
    /// numbers from 0 to 255 separated by dots.
    /// </summary>
    public class ucIPAddess : UserControl
    {
        private TextBox textBoxIP = new TextBox();

        public ucIPAddess()
        {
            textBoxIP.Name = "textBoxIP";
            textBoxIP.Dock = DockStyle.Fill;
            textBoxIP.TextChanged += new EventHandler(textBoxIP_TextChanged);
            Controls.Add(textBoxIP);
        }

        public override string Text
        {
            get { return textBoxIP.Text; }
            set { textBoxIP.Text = value; }
        }

        private void textBoxIP_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }

        public bool IsValidIP()
        {
            string[] arrParts = Text.Split('.');
            if (arrParts.Length != 4)
            {
                return false;
            }
            foreach (string sPart in arrParts)
            {
                int iPart;
                if (sPart.Length == 0 || sPart.Length > 3 || !int.TryParse(sPart, System.Globalization.NumberStyles.None, null, out iPart) || iPart > 255)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
