using System.Windows.Forms;

namespace PMSLinkGUI
{
    /// <summary>
    /// The wizard creates this control but puts it on no page, so it holds nothing.
    /// </summary>
    public class ucSummary : UserControl
    {
    }
}
