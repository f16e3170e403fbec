/*
 * Tests Watermarker's crop, its three resize modes, the size and place of image and text marks,
 * and saving in the format named by the file extension. Pictures are one-colour images built in
 * memory or saved as PNG files by Helpers. A Watermarker is made from a file; its working image,
 * bmpo, is what AddWatermark draws on and ResaveImage writes out. Mark finds where a watermark
 * landed by scanning for pixels that differ from the background.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Watermark;
using Xunit;

namespace ImageEditor.Tests
{
    public class WatermarkerTests
    {
        /// <summary>
        /// The smallest rectangle that holds every pixel unlike the background.
        /// </summary>
        private static Rectangle Mark(Image image, Color background)
        {
            Bitmap b = (Bitmap)image;
            // Left and top start past the far edges and right and bottom at -1, so the first
            // differing pixel sets all four; with no such pixel the result has negative width and
            // height.
            int left = b.Width, top = b.Height, right = -1, bottom = -1;
            for (int y = 0; y < b.Height; y++)
                for (int x = 0; x < b.Width; x++)
                    if (b.GetPixel(x, y).ToArgb() != background.ToArgb())
                    {
                        left = System.Math.Min(left, x);
                        top = System.Math.Min(top, y);
                        right = System.Math.Max(right, x);
                        bottom = System.Math.Max(bottom, y);
                    }
            // Right and bottom hold the last differing pixel, so adding 1 makes them the exclusive
            // edges Rectangle uses.
            return Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        [Fact]
        public void CropKeepsTheInnerPixels()
        {
            // CropImage works on the image passed by ref and replaces it; the 8×8 file only gives
            // a Watermarker to call on.
            Watermarker w = new Watermarker(Helpers.Png(Helpers.NewDir(), "w.png", 8, 8, Color.White));
            Bitmap source = (Bitmap)Helpers.Filled(800, 600, Color.White);
            source.SetPixel(10, 5, Color.Red);
            source.SetPixel(779, 584, Color.Lime);
            Image img = source;

            // The arguments are left, right, top, bottom: 800 - 10 - 20 = 770 wide and 600 - 5 -
            // 15 = 580 high, so red at (10, 5) lands at (0, 0) and lime at (779, 584) lands at
            // (769, 579).
            w.CropImage(10, 20, 5, 15, ref img);

            Bitmap cropped = (Bitmap)img;
            Assert.Equal(new Size(770, 580), cropped.Size);
            Assert.Equal(Color.Red.ToArgb(), cropped.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), cropped.GetPixel(769, 579).ToArgb());
        }

        [Fact]
        public void ResizeFollowsItsMode()
        {
            Watermarker w = new Watermarker(Helpers.Png(Helpers.NewDir(), "w.png", 8, 8, Color.White));
            Image width = Helpers.Filled(1600, 1200, Color.Blue);
            // With the first flag, 1600×1200 scaled to width 640 keeps its ratio: 1600 / 640 = 2.5
            // and 1200 / 2.5 = 480.
            w.ResizeImage(640, 480, true, false, false, ref width);
            Assert.Equal(new Size(640, 480), width.Size);

            Image height = Helpers.Filled(1600, 1200, Color.Blue);
            // With the second flag, height 300 leads and the width 640 is ignored: 1600 × 300 /
            // 1200 = 400.
            w.ResizeImage(640, 300, false, true, false, ref height);
            Assert.Equal(new Size(400, 300), height.Size);

            // 1600×900 scaled to cover 640×480 overflows on the left and right, so both edges
            // are filled.
            Image fixedSize = Helpers.Filled(1600, 900, Color.Blue);
            // To cover 640×480, 1600×900 takes the larger factor 480 / 900, about 853×480, before
            // the sides are cut to 640.
            w.ResizeImage(640, 480, false, false, true, ref fixedSize);
            Assert.Equal(new Size(640, 480), fixedSize.Size);
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)fixedSize).GetPixel(0, 240).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)fixedSize).GetPixel(639, 240).ToArgb());

            // A smaller picture is not enlarged: it sits in the middle of a transparent canvas.
            Image small = Helpers.Filled(100, 50, Color.Blue);
            w.ResizeImage(400, 400, false, false, true, ref small);
            Assert.Equal(new Size(400, 400), small.Size);
            // The 100×50 picture is centred at (150, 175) to (250, 225), so (200, 200) falls
            // inside it.
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)small).GetPixel(200, 200).ToArgb());
            Assert.Equal(0, ((Bitmap)small).GetPixel(0, 0).A);
        }

        [Fact]
        public void AScaledImageMarkTakesItsShareOfTheImageWidth()
        {
            string dir = Helpers.NewDir();
            Watermarker w = new Watermarker(Helpers.Png(dir, "w.png", 1000, 800, Color.White));

            // (1000 - 15) * 5 / 10 = 492 pixels wide, 246 high.
            w.MakeImageWatermark(Helpers.Png(dir, "mark.png", 100, 50, Color.Red), 5);
            // Position 0 with padding 0; the 100×50 mark keeps its 2:1 ratio, so 492 wide gives
            // 246 high.
            w.AddWatermark(0, 0);

            // The range allows one pixel either way for rounding when the mark is scaled.
            Assert.InRange(Mark(w.bmpo, Color.White).Width, 491, 493);
            Assert.InRange(Mark(w.bmpo, Color.White).Height, 245, 247);
        }

        [Fact]
        public void ATextMarkGoesWhereItsPositionSays()
        {
            string dir = Helpers.NewDir();
            Watermarker corner = new Watermarker(Helpers.Png(dir, "w.png", 200, 100, Color.White));
            corner.MakeTextWatermark("ab", Color.Black, Color.Red, 18);
            // Position 5 with padding 10 puts the mark's right and bottom edges 10 pixels inside:
            // 200 - 10 = 190 and 100 - 10 = 90.
            corner.AddWatermark(5, 10);
            Rectangle mark = Mark(corner.bmpo, Color.White);
            Assert.Equal(190, mark.Right);
            Assert.Equal(90, mark.Bottom);

            // The center ignores the padding.
            Watermarker center = new Watermarker(Helpers.Png(dir, "w.png", 200, 100, Color.White));
            center.MakeTextWatermark("ab", Color.Black, Color.Red, 18);
            center.AddWatermark(7, 10);
            // Position 7 centres the mark: at the same size as the corner mark, its top left sits
            // half its width and height back from the middle point (100, 50).
            Assert.Equal(new Rectangle(100 - mark.Width / 2, 50 - mark.Height / 2, mark.Width, mark.Height), Mark(center.bmpo, Color.White));
        }

        [Fact]
        public void ResaveWritesTheFormatOfTheExtension()
        {
            string dir = Helpers.NewDir();
            string source = Helpers.Png(dir, "source.png", 40, 30, Color.Blue);
            foreach (var expected in new[] { new { ext = ".jpg", format = ImageFormat.Jpeg }, new { ext = ".png", format = ImageFormat.Png }, new { ext = ".bmp", format = ImageFormat.Bmp } })
            {
                // Each output is opened again and its RawFormat compared, so the extension must
                // decide the encoder, not the source's PNG format.
                new Watermarker(source).ResaveImage(Path.Combine(dir, "out" + expected.ext));
                using (Image saved = Image.FromFile(Path.Combine(dir, "out" + expected.ext)))
                    Assert.Equal(expected.format.Guid, saved.RawFormat.Guid);
            }

            new Watermarker(source).ResaveImage(Path.Combine(dir, "out.gif"));
            // .gif is not among the written formats, so no file appears.
            Assert.False(File.Exists(Path.Combine(dir, "out.gif")));

            Watermarker over = new Watermarker(source);
            // Passing over.bmpo by ref crops the Watermarker's own image, 40×30 down to 30×20.
            over.CropImage(0, 10, 0, 10, ref over.bmpo);
            // Saving over the very file the Watermarker was made from must succeed and write the
            // cropped image.
            over.ResaveImage(source);
            using (Image saved = Image.FromFile(source))
                Assert.Equal(new Size(30, 20), saved.Size);
        }
    }
}
