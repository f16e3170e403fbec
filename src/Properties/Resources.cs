using System.Drawing;

namespace ImageBlaster.Properties
{
    /// <summary>
    /// The button images, embedded from this folder as ImageBlaster.Properties.*.png. The art is
    /// missing, so both are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap start_edit
        {
            get { return new Bitmap(typeof(Resources), "start_edit.png"); }
        }

        internal static Bitmap browse
        {
            get { return new Bitmap(typeof(Resources), "browse.png"); }
        }
    }
}
