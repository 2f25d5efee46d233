/*
 * Loads each image from a manifest resource whose name is "PMSLinkGUI.Resources." followed by the
 * file name. Every property access opens a new stream and builds a new Icon or Bitmap, so each
 * caller gets a separate object and owns its disposal.
 */
using System.Drawing;
using System.IO;

namespace PMSLinkGUI.Properties
{
    /// <summary>
    /// The program's art, embedded from src/Resources: plain placeholder icons of the named
    /// colours and a plain welcome image.
    /// </summary>
    internal class Resources
    {
        private static Stream Embedded(string sName)
        {
            // GetManifestResourceStream returns null when no resource has that name, and the Icon
            // or Bitmap constructor is then given null.
            return typeof(Resources).Assembly.GetManifestResourceStream("PMSLinkGUI.Resources." + sName);
        }

        internal static Icon DarkIcon
        {
            get { return new Icon(Embedded("DarkIcon.ico")); }
        }

        internal static Icon GreenIcon
        {
            get { return new Icon(Embedded("GreenIcon.ico")); }
        }

        internal static Icon RedIcon
        {
            get { return new Icon(Embedded("RedIcon.ico")); }
        }

        internal static Icon YellowIcon
        {
            get { return new Icon(Embedded("YellowIcon.ico")); }
        }

        internal static Bitmap WelcomeImage
        {
            get { return new Bitmap(Embedded("WelcomeImage.png")); }
        }

        internal static Bitmap WelcomeImageGeneric
        {
            get { return new Bitmap(Embedded("WelcomeImageGeneric.png")); }
        }
    }
}
