using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ImageBlaster;

// Form1.dir and ImageEditor's statics are shared, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ImageEditor.Tests
{
    static class Helpers
    {
        /// <summary>
        /// Points Form1.dir at a new folder that holds a data folder, as the start makes it.
        /// </summary>
        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "data"));
            Form1.dir = dir;
            return dir;
        }

        public static Image Filled(int width, int height, Color color)
        {
            Bitmap b = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(b))
                g.Clear(color);
            return b;
        }

        /// <summary>
        /// Saves a PNG of one colour and returns its path.
        /// </summary>
        public static string Png(string dir, string name, int width, int height, Color color)
        {
            string path = Path.Combine(dir, name);
            using (Image b = Filled(width, height, color))
                b.Save(path, ImageFormat.Png);
            return path;
        }
    }
}
