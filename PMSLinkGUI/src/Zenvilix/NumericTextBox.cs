/*
 * Filters keystrokes by building the text that the key would produce and rejecting the key when
 * that text breaks the rules. Control keys such as Backspace always pass. Only typed characters
 * are checked, so text set in code or pasted with Ctrl+V is not filtered here.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace ZenvilixLibrary
{
    /// <summary>
    /// A text box that takes digits only, and with DecimalValue one decimal separator followed by
    /// at most MaxNumDecimal digits; the whole part may not go above MaxIntValue.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        public bool DecimalValue { get; set; }
        public int MaxNumDecimal { get; set; }
        public int MaxIntValue { get; set; }

        public NumericTextBox()
        {
            MaxIntValue = int.MaxValue;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (char.IsControl(e.KeyChar))
            {
                return;
            }
            string sSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // The key replaces the current selection: "123" with "2" selected and the key 9 gives
            // "1" + "9" + "3" = "193".
            string sNew = Text.Substring(0, SelectionStart) + e.KeyChar + Text.Substring(SelectionStart + SelectionLength);
            string[] arrParts = sNew.Split(new string[] { sSeparator }, StringSplitOptions.None);
            long lWhole;
            // An empty whole part passes, so ",5" is allowed when the separator is a comma. With
            // MaxIntValue 100, "101" is rejected. MaxNumDecimal defaults to 0, so with
            // DecimalValue set "1," passes but "1,5" fails. A whole part too long for a long fails
            // to parse and is rejected.
            bool bValid = (arrParts.Length == 1 || (DecimalValue && arrParts.Length == 2 && arrParts[1].Length <= MaxNumDecimal))
                && IsDigits(arrParts[0]) && (arrParts.Length == 1 || IsDigits(arrParts[1]))
                && (arrParts[0].Length == 0 || (long.TryParse(arrParts[0], out lWhole) && lWhole <= MaxIntValue));
            e.Handled = !bValid;
        }

        private static bool IsDigits(string sText)
        {
            foreach (char c in sText)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
