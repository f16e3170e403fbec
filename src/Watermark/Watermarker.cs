/*
 * Loads one picture, can draw an image or text watermark onto it, and writes it back out. The
 * constructor opens the file into bmpo. MakeImageWatermark or MakeTextWatermark has to run before
 * AddWatermark, which needs watermark and places it through GetWatermarkPosition. CropImage and
 * ResizeImage work on any image passed by reference and replace it with a new bitmap. ResaveImage
 * copies bmpo, disposes bmpo and the watermark, and saves the copy, so the instance cannot draw
 * again after that call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;

namespace Watermark
{
    public class Watermarker
    {
        public Image bmpo;
        private Image watermark;

        private string file = "";

        private int Width = 0;
        private int Height = 0;

        public Watermarker(string filename)
        {
            file = filename;
            // Image.FromFile keeps the file open for as long as bmpo lives.
            bmpo = Image.FromFile(file);
            Width = bmpo.Width;
            Height = bmpo.Height;
        }

        public void ResaveImage(string outFile)
        {
            // The copy is taken before bmpo is disposed, and disposing bmpo releases the source
            // file, so outFile may be the same path as the loaded file.
            Image image = new Bitmap(bmpo);

            if (bmpo != null)
                bmpo.Dispose();
            if (watermark != null)
                watermark.Dispose();

            ImageFormat format = ImageFormat.Bmp;

            
            // The extension picks the format, ignoring case. .jpg and .jpeg save as JPEG at
            // quality 90, .bmp and .png save in their own formats, and any other extension writes
            // no file.
            if (outFile.ToLower().EndsWith(".jpg") || outFile.ToLower().EndsWith(".jpeg"))
            {
                format = ImageFormat.Jpeg;

                System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
                EncoderParameters myEncoderParameters = new EncoderParameters(1);

                EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, 90L);
                myEncoderParameters.Param[0] = myEncoderParameter;
                image.Save(outFile, GetEncoder(format), myEncoderParameters);
            }

            if (outFile.ToLower().EndsWith(".bmp"))
            {
                format = ImageFormat.Bmp;
                image.Save(outFile, format);
            }

            if (outFile.ToLower().EndsWith(".png"))
            {
                format = ImageFormat.Png;
                image.Save(outFile, format);
            }
            image.Dispose();
        }

        /// <summary>
        /// Returns the codec whose FormatID equals the format's Guid, or null when none matches.
        /// </summary>
        private ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();

            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }

        public void AddWatermark(int position, int padding)
        {
            //Overlays the transparent watermark (or doesn't if watermark isn't transparent) onto the desired image
            Graphics gPhoto = Graphics.FromImage(bmpo);
            gPhoto.SmoothingMode = SmoothingMode.AntiAlias;
            // The watermark is drawn at its own pixel size, and only its top-left corner comes
            // from the position.
            gPhoto.DrawImage(watermark, GetWatermarkPosition(position, padding), 0, 0, watermark.Width, watermark.Height, GraphicsUnit.Pixel);

            // Graphics.Save only records the drawing state, since the pixels are already in bmpo.
            gPhoto.Save();
            gPhoto.Dispose();
        }

        /// <summary>
        /// A nonzero resize_percent scales the watermark in width-driven aspect mode, so only the
        /// width argument matters. For a photo 1015 pixels wide and resize_percent 2, the target
        /// width is (1015 - 15) * 2 / 10 = 200, and the height follows the watermark's own aspect.
        /// </summary>
        public void MakeImageWatermark(string imagePath, int resize_percent)
        {
            watermark = Image.FromFile(imagePath);
            if (resize_percent != 0)
            {
                ResizeImage((bmpo.Width - 15) * resize_percent / 10, (bmpo.Height - 15) * resize_percent / 10, true, false, false, ref watermark);
            }
        }

        public void MakeTextWatermark(string text, Color text_color, Color back_color, int size)
        {
            if (text == "")
                text = " ";
            // GraphicsUnit.Pixel makes size the em height in pixels, independent of the screen
            // DPI.
            Font font = new Font(FontFamily.GenericSansSerif, size, FontStyle.Regular, GraphicsUnit.Pixel);
            // The 100 × 100 bitmap only supplies a Graphics to measure on. The watermark gets its
            // own bitmap of the measured size, truncated to whole pixels.
            using (Bitmap workArea = new Bitmap(100, 100))
            {
                Graphics workAreaGFX = Graphics.FromImage(workArea);
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                int chrSizeX = (int)workAreaGFX.MeasureString(text, font).Width;
                int chrSizeY = (int)workAreaGFX.MeasureString(text, font).Height;

                if (chrSizeX == 0 || chrSizeY == 0)
                    throw new Exception("The watermark size is 0x0. Cannot generate watermark");

                watermark = new Bitmap(chrSizeX, chrSizeY);
                workAreaGFX.Dispose();
                workAreaGFX = Graphics.FromImage(watermark);
                // The background fills the whole watermark, so the text sits on a solid block of
                // back_color.
                workAreaGFX.Clear(back_color);
                SolidBrush brush = new SolidBrush(text_color);
                // With centered alignment, chrSizeX / 2 is the middle of the string, so the text
                // spans the bitmap's width, with one pixel left above it.
                workAreaGFX.DrawString(text, font, brush, new PointF(chrSizeX / 2, 1), sf);
                workAreaGFX.Save();
                workAreaGFX.Dispose();
                brush.Dispose();
                sf.Dispose();
            }
            font.Dispose();
        }

        /// <summary>
        /// Removes l, r, t and b pixels from the edges and replaces img with the result. For
        /// 800×600 with l=10, r=20, t=5 and b=15, the result is 770×580. If the cuts leave no
        /// positive size, the Bitmap constructor's exception reaches the caller and img is left
        /// unchanged.
        /// </summary>
        public void CropImage(int l, int r, int t, int b, ref System.Drawing.Image img)
        {
            Bitmap bmp = new Bitmap(img.Width - l - r, img.Height - t - b);

            Graphics g = Graphics.FromImage(bmp);
            g.Clear(Color.Transparent);

            // Drawing at (-l, -t) at full size shifts the picture up and left, so the left and top
            // cuts fall off the canvas and the right and bottom ones run past its far edge.
            g.DrawImage(img, new Rectangle(-l, -t, img.Width, img.Height));
            g.Save();
            g.Dispose();
            // The caller's old image is disposed and its reference is replaced by the cropped
            // bitmap.
            img.Dispose();
            img = bmp;
        }

        /// <summary>
        /// Checks the modes in order: width-driven aspect, height-driven aspect, then fixed_resize.
        /// With none set, the image is stretched to MaxWidth × MaxHeight. In width mode, 1600×1200
        /// with MaxWidth 640 gives 640×480.
        /// </summary>
        public void ResizeImage(int MaxWidth, int MaxHeight, bool keep_aspect_ratio_width, bool keep_aspect_ratio_height, bool fixed_resize, ref System.Drawing.Image img)
        {
            try
            {

            Rectangle cropRect = new Rectangle();
            int newWidth = MaxWidth;
            int newHeight = MaxHeight;
            int origWidth = img.Width;
            int origHeight = img.Height;

            double xd = 0;
            double yd = 0;
            double df = 0;

            double wRatio = 0;
            double hRatio = 0;

            // Only the fixed_resize branch uses these ratios.
            wRatio = (double)MaxWidth / (double)origWidth;
            hRatio = (double)MaxHeight / (double)origHeight;

            if (keep_aspect_ratio_width)
            {
                newWidth = MaxWidth;
                newHeight = (origHeight * newWidth) / origWidth;
            }
            else if (keep_aspect_ratio_height)
            {
                newHeight = MaxHeight;
                // Integer arithmetic truncates the result. 1600×1200 with MaxHeight 300 gives a
                // width of 1600 * 300 / 1200 = 400.
                newWidth = (origWidth * newHeight) / origHeight;
            }
            else if (fixed_resize)
            {
                // Taking the larger ratio makes the scaled picture cover the whole MaxWidth ×
                // MaxHeight area, and xd and yd become the offsets, possibly negative, that center
                // it. For 1600×900 into 640×480, df ≈ 0.533, the picture scales to 853×480 and xd
                // ≈ -106.7, so the canvas is 853 - 213 = 640 wide and both sides are cut evenly.
                df = Math.Max(hRatio, wRatio);
                // Capping df at 1 keeps the picture itself from being enlarged; a smaller picture
                // is centered on the target canvas.
                if (df > 1) df = 1;
                // For 320×240 into 640×480, df stays 1, xd = 160 and yd = 120, which gives a
                // 640×480 canvas with the picture drawn at (160, 120) on transparency.
                yd = ((newHeight - (origHeight * df)) / 2);
                xd = ((newWidth - (origWidth * df)) / 2);
                newWidth = (int)Math.Round(origWidth * df);
                newHeight = (int)Math.Round(origHeight * df);
            }
            Image myBitmap = null;


            if (fixed_resize)
                myBitmap = new Bitmap(newWidth + (int)Math.Round(2 * xd), newHeight + (int)Math.Round(2 * yd));
            else
            {
                cropRect.Width = newWidth;
                cropRect.Height = newHeight;
                cropRect.X = 0;
                cropRect.Y = 0;
                myBitmap = new Bitmap(cropRect.Width, cropRect.Height);
            }

            Graphics g = Graphics.FromImage(myBitmap);
            g.Clear(Color.Transparent);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            if (!fixed_resize)
            {
                // Outside fixed mode, the whole image is stretched into cropRect, which covers the
                // full new bitmap.
                g.DrawImage(img, cropRect);
            }
            else
            {

                Rectangle destRect = new Rectangle((int)Math.Round(xd), (int)Math.Round(yd), newWidth, newHeight);
                Rectangle srcRect = new Rectangle(0, 0, origWidth, origHeight);

                g.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);

            }
                g.Save();
                g.Dispose();
            // As in CropImage, the old image is disposed and the caller's reference is swapped for
            // the new bitmap.
            img.Dispose();
            img = myBitmap;
            }
            catch (Exception ex)
            {
                // Any exception is shown in a message box and does not reach the caller. If it
                // came before the swap, img is unchanged.
                MessageBox.Show(ex.ToString());
            }
        }

        private static RandomNumberGenerator _rand = RandomNumberGenerator.Create();

        /// <summary>
        /// Returns a value from min up to max - 1, taken from four cryptographic random bytes
        /// modulo max - min.
        /// </summary>
        public static int RandomNext(int min, int max)
        {
            byte[] data = new byte[4];
            _rand.GetBytes(data);
            uint value = BitConverter.ToUInt32(data, 0);
            int interval = (max - min);
            return (int)(value % interval + min);
        }

        /// <summary>
        /// Maps position onto a 3×3 grid: 0 to 2 along the top (left, center, right), 3 to 5 along
        /// the bottom, and 6 to 8 in the middle row, in the same order. Padding applies only
        /// against the edges the watermark is placed at, and centered axes ignore it. Values
        /// outside 0 to 9 give (0, 0).
        /// </summary>
        private Rectangle GetWatermarkPosition(int position, int padding)
        {
            int pos_x = 0;
            int pos_y = 0;

            int width = watermark.Width;
            int height = watermark.Height;
            int x_padding = padding;
            int y_padding = padding;

            // 9 picks a random spot from 0 to 7, because RandomNext excludes its max.
            if (position == 9)
                position = RandomNext(0, 8);

            switch (position)
            {
                case 0:
                    pos_x = x_padding;
                    pos_y = y_padding;
                    break;
                case 2:
                    pos_x = bmpo.Width - width - x_padding;
                    pos_y = y_padding;
                    break;
                case 1:
                    pos_x = bmpo.Width / 2 - width / 2;
                    pos_y = y_padding;
                    break;
                case 3:
                    pos_x = x_padding;
                    pos_y = bmpo.Height - height - y_padding;
                    break;
                case 5:
                    pos_x = bmpo.Width - width - x_padding;
                    pos_y = bmpo.Height - height - y_padding;
                    break;
                case 4:
                    pos_x = bmpo.Width / 2 - width / 2;
                    pos_y = bmpo.Height - height - y_padding;
                    break;
                case 6:
                    pos_x = x_padding;
                    pos_y = bmpo.Height / 2 - height / 2;
                    break;
                case 8:
                    pos_x = bmpo.Width - width - x_padding;
                    pos_y = bmpo.Height / 2 - height / 2;
                    break;
                case 7:
                    pos_x = bmpo.Width / 2 - width / 2;
                    pos_y = bmpo.Height / 2 - height / 2;
                    break;
            }

            // For an 800×600 photo, a 200×50 watermark and padding 10, position 5 gives (590,
            // 540).
            return new Rectangle(pos_x, pos_y, width, height);
        }
    }
}
