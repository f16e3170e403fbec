/*
 * Drives the export dialog from start to end: tests fill the image list of an ImageEditor and the
 * static ImageEditor.settings, press the dialog's Start button, then check the files written to
 * the output folder, the saved settings and the error log. Helpers.NewDir runs first, so Form1.dir
 * points at a fresh folder and nothing left by another test is read.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ImageEditor.Tests
{
    public class ExportSettingsTests
    {
        /// <summary>
        /// Opens the dialog with ImageEditor.settings and presses Start.
        /// </summary>
        private static void PressStart()
        {
            // The asserts after PressStart read the output at once, so they rely on Start
            // finishing its work before PerformClick returns.
            using (ExportSettings dialog = new ExportSettings())
            {
                // Button.PerformClick raises Click only when the button can be selected, which
                // needs the form to be shown.
                dialog.Show();
                ((Button)dialog.Controls["buttonStart"]).PerformClick();
            }
        }

        [Fact]
        public void StartEditsEveryListedImageIntoTheOutputFolder()
        {
            string dir = Helpers.NewDir();
            string output = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            ImageEditor editor = new ImageEditor();
            editor.images.Add(new ImageObj(Helpers.Png(dir, "a.png", 220, 120, Color.Blue)));
            editor.images.Add(new ImageObj(Helpers.Png(dir, "b.png", 420, 320, Color.Blue)));
            // Start reads this shared static object, so whatever is set here is what it uses.
            Set set = ImageEditor.settings;
            set.cutl_ = set.cutr_ = set.cutt_ = set.cutb_ = 10;
            set.resize = true;
            set.new_width = 100;
            set.watermark = Set.WatermarkType.text;
            set.watermark_text = "x";
            set.text_back_color = Color.Red;
            // Position 5 with padding 2 is expected to put the red text background against the
            // bottom-right corner, so the pixel three in from that corner, just past the padding,
            // must be red.
            set.watermark_position = 5;
            set.padding = 2;
            set.output = output;

            PressStart();

            // 200×100 and 400×300 after the crop, then 100 wide with the aspect ratio kept.
            foreach (var expected in new[] { new { name = "a.png", height = 50 }, new { name = "b.png", height = 75 } })
            {
                using (Bitmap saved = new Bitmap(Path.Combine(output, expected.name)))
                {
                    Assert.Equal(new Size(100, expected.height), saved.Size);
                    Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(97, expected.height - 3).ToArgb());
                    // The top-left pixel stays blue, so the mark does not cover the whole picture.
                    Assert.Equal(Color.Blue.ToArgb(), saved.GetPixel(2, 2).ToArgb());
                }
            }
            // Start also saves the settings, so a fresh Set loaded from disk gets the values set
            // above.
            Set loaded = new Set().Load();
            Assert.Equal(output, loaded.output);
            Assert.Equal(Set.WatermarkType.text, loaded.watermark);
            Assert.Equal(10, loaded.cutb_);
        }

        [Fact]
        public void AnUnreadableImageIsLoggedAndTheNextOneIsSaved()
        {
            string dir = Helpers.NewDir();
            string bad = Path.Combine(dir, "bad.png");
            // Text content makes decoding fail for the first entry, while the second must still be
            // saved.
            File.WriteAllText(bad, "not an image");
            ImageEditor editor = new ImageEditor();
            editor.images.Add(new ImageObj(bad));
            editor.images.Add(new ImageObj(Helpers.Png(dir, "good.png", 30, 20, Color.Green)));
            ImageEditor.settings.output = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;

            PressStart();

            Assert.True(File.Exists(Path.Combine(dir, "out", "good.png")));
            Assert.False(File.Exists(Path.Combine(dir, "out", "bad.png")));
            // The log sits directly in Form1.dir, not in its data folder, and must name the path
            // of the file that failed.
            Assert.Contains(bad, File.ReadAllText(Path.Combine(dir, "errorsImageEditor.txt")));
        }
    }
}
