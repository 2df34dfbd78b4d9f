using System.Drawing;

namespace Drararel.VisualContab.Reinf.Properties
{
    /// <summary>
    /// The desk's images, read from the icon embedded in the assembly (a blank placeholder).
    /// </summary>
    internal static class Resources
    {
        static Icon icone;

        /// <summary>Window icon of the desk.</summary>
        internal static Icon VisualContabREINFIcon
        {
            get
            {
                if (icone == null)
                    using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("Drararel.VisualContab.Reinf.Properties.VisualContabREINF.ico"))
                        icone = new Icon(stream);
                return icone;
            }
        }

        /// <summary>Logo shown in the header of FormReinf.</summary>
        internal static Bitmap VisualContabREINF => VisualContabREINFIcon.ToBitmap();
    }
}
