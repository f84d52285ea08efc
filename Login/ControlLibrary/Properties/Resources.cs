using System.Drawing;

namespace Login.ControlLibrary.Properties
{
    /// <summary>
    /// The library's resources. The art for ICON_Done is missing, so it is a blank 20x20
    /// placeholder image.
    /// </summary>
    internal class Resources
    {
        private static Bitmap iconDone;

        internal static Bitmap ICON_Done
        {
            get
            {
                if (iconDone == null)
                    iconDone = new Bitmap(20, 20);
                return iconDone;
            }
        }
    }
}
