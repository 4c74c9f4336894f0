using System.Drawing;

namespace AYURVEDA.Properties
{
    /// <summary>
    /// The images the designers read. The icon art is missing: each is a blank 16 x 16 placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap close_icon { get { return new Bitmap(16, 16); } }
        internal static Bitmap new_icon { get { return new Bitmap(16, 16); } }
        internal static Bitmap alert { get { return new Bitmap(16, 16); } }
        internal static Bitmap print { get { return new Bitmap(16, 16); } }
        internal static Bitmap edit { get { return new Bitmap(16, 16); } }
        internal static Bitmap ok { get { return new Bitmap(16, 16); } }
        internal static Bitmap void_bill { get { return new Bitmap(16, 16); } }
    }
}
