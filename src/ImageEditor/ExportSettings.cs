/*
 * Fills the controls from the shared settings, and on Start runs every listed image through a
 * Watermarker in list order. Each image is cropped first, then optionally resized, then optionally
 * marked, then written out. The settings are saved before the loop, so they are kept even if
 * images fail. A failing image is logged and skipped. The progress bar and status label advance
 * after each image, whether or not it saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Watermark;

namespace ImageEditor
{
    /// <summary>
    /// Opens with ImageEditor.settings, and each control edits one field of it. Start writes the
    /// controls back, saves them, then crops, resizes, marks and saves every listed image in order.
    /// </summary>
    public class ExportSettings : Form
    {
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private NumericUpDown numericCutLeft;
        private NumericUpDown numericCutRight;
        private NumericUpDown numericCutTop;
        private NumericUpDown numericCutBottom;
        private CheckBox checkResize;
        private RadioButton radioAspectWidth;
        private RadioButton radioAspectHeight;
        private RadioButton radioFixedSize;
        private NumericUpDown numericWidth;
        private NumericUpDown numericHeight;
        private ComboBox comboWatermark;
        private TextBox textImagePath;
        private Button buttonBrowseImage;
        private TextBox textWatermark;
        private ComboBox comboTextSize;
        private Button buttonTextColor;
        private Button buttonTextBackColor;
        private ComboBox comboPosition;
        private NumericUpDown numericPadding;
        private TextBox textOutput;
        private Button buttonBrowseOutput;
        private CheckBox checkOverwrite;
        private ProgressBar progressBar1;
        private Label labelStatus;
        private Button buttonStart;
        private ColorDialog colorDialogText;
        private ColorDialog colorDialogBack;
        private OpenFileDialog openFileDialog1;
        private FolderBrowserDialog folderBrowserDialog1;
        /// <summary>
        /// Disposed in Dispose along with the form.
        /// </summary>
        private IContainer components = null;

        public ExportSettings()
        {
            // Must run first: every control field stays null until InitializeComponent creates it.
            InitializeComponent();

            Set s = ImageEditor.settings;
            numericCutLeft.Value = s.cutl_;
            numericCutRight.Value = s.cutr_;
            numericCutTop.Value = s.cutt_;
            numericCutBottom.Value = s.cutb_;
            checkResize.Checked = s.resize;
            radioAspectWidth.Checked = s.aspect_ratio;
            radioAspectHeight.Checked = s.aspect_ratio_height;
            radioFixedSize.Checked = s.resize_fixed_size;
            // NumericUpDown rejects a Value outside Minimum..Maximum, so a stored width or height
            // below 1 or above 100000 throws here.
            numericWidth.Value = s.new_width;
            numericHeight.Value = s.new_height;
            // The enum's numeric value is used as the item index, so the combo's item order None,
            // Image, Text has to match Set.WatermarkType.
            comboWatermark.SelectedIndex = (int)s.watermark;
            textImagePath.Text = s.watermark_image_path;
            textWatermark.Text = s.watermark_text;
            // The index picks from the size list built in InitializeComponent. Index 7 is "24",
            // for example.
            comboTextSize.SelectedIndex = s.text_size_index;
            colorDialogText.Color = s.text_color;
            colorDialogBack.Color = s.text_back_color;
            // A button cannot show alpha, so it shows the opaque colour.
            buttonTextColor.BackColor = Color.FromArgb(255, s.text_color);
            buttonTextBackColor.BackColor = Color.FromArgb(255, s.text_back_color);
            // The index follows the comboPosition item order, Top left through Random, and is
            // handed unchanged to AddWatermark.
            comboPosition.SelectedIndex = s.watermark_position;
            numericPadding.Value = s.padding;
            textOutput.Text = s.output;
            checkOverwrite.Checked = s.overwrite_files;
        }

        /// <summary>
        /// Saving the settings before the loop means the chosen values persist even if processing
        /// stops part way.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            Set s = ImageEditor.settings;
            s.cutl_ = (int)numericCutLeft.Value;
            s.cutr_ = (int)numericCutRight.Value;
            s.cutt_ = (int)numericCutTop.Value;
            s.cutb_ = (int)numericCutBottom.Value;
            s.resize = checkResize.Checked;
            s.aspect_ratio = radioAspectWidth.Checked;
            s.aspect_ratio_height = radioAspectHeight.Checked;
            s.resize_fixed_size = radioFixedSize.Checked;
            s.new_width = (int)numericWidth.Value;
            s.new_height = (int)numericHeight.Value;
            s.watermark = (Set.WatermarkType)comboWatermark.SelectedIndex;
            s.watermark_image_path = textImagePath.Text;
            s.watermark_text = textWatermark.Text;
            // Both the text and the index are stored. The text is what int.Parse reads below; with
            // no item selected it is empty, so every text-marked image fails inside the try.
            s.text_size = comboTextSize.Text;
            s.text_size_index = comboTextSize.SelectedIndex;
            s.text_color = colorDialogText.Color;
            s.text_back_color = colorDialogBack.Color;
            s.watermark_position = comboPosition.SelectedIndex;
            s.padding = (int)numericPadding.Value;
            s.output = textOutput.Text;
            s.overwrite_files = checkOverwrite.Checked;
            s.Save();

            // With an empty list the loop never runs and the status label keeps its previous text.
            List<ImageObj> images = ImageEditor.wn.images;
            progressBar1.Maximum = images.Count;
            int saved = 0;
            for (int i = 0; i < images.Count; i++)
            {
                string path = images[i].path;
                try
                {
                    Watermarker w = new Watermarker(path);
                    // Cropping comes before resizing, so the target size applies to the cropped
                    // picture. The ref lets each step replace w.bmpo.
                    w.CropImage(s.cutl_, s.cutr_, s.cutt_, s.cutb_, ref w.bmpo);
                    if (s.resize)
                        w.ResizeImage(s.new_width, s.new_height, s.aspect_ratio, s.aspect_ratio_height, s.resize_fixed_size, ref w.bmpo);

                    // With no watermark, both the make and the add steps are skipped.
                    if (s.watermark != Set.WatermarkType.none)
                    {
                        // Set keeps no scale, so an image mark keeps its natural size.
                        if (s.watermark == Set.WatermarkType.image)
                            w.MakeImageWatermark(s.watermark_image_path, 0);
                        else
                            w.MakeTextWatermark(s.watermark_text, s.text_color, s.text_back_color, int.Parse(s.text_size));
                        // Places whichever mark the previous call built, so it must follow
                        // MakeImageWatermark or MakeTextWatermark.
                        w.AddWatermark(s.watermark_position, s.padding);
                    }

                    // Overwrite ignores the output folder. Otherwise only the file name is kept:
                    // output "out" and path "pics\a.jpg" give "out\a.jpg".
                    w.ResaveImage(s.overwrite_files ? path : Path.Combine(s.output, Path.GetFileName(path)));
                    saved++;
                }
                catch (Exception ex)
                {
                    // One image's failure is logged and the next image goes on.
                    ImageEditor.Error(path + "\r\n" + ex.ToString());
                }
                // Runs after failures too, so with 5 images and 1 failure the bar fills and the
                // label ends at "4 of 5 images saved".
                progressBar1.Value = i + 1;
                labelStatus.Text = saved + " of " + images.Count + " images saved";
                // The loop runs on the UI thread, so without Refresh the label would not repaint
                // until the loop ended.
                labelStatus.Refresh();
            }
        }

        private void buttonBrowseImage_Click(object sender, EventArgs e)
        {
            // On cancel the current path is kept.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                textImagePath.Text = openFileDialog1.FileName;
        }

        private void buttonBrowseOutput_Click(object sender, EventArgs e)
        {
            // On cancel the current output folder is kept.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                textOutput.Text = folderBrowserDialog1.SelectedPath;
        }

        private void buttonTextColor_Click(object sender, EventArgs e)
        {
            // The chosen colour lives in the dialog and is read back at Start; the button only
            // shows it.
            if (colorDialogText.ShowDialog() == DialogResult.OK)
                buttonTextColor.BackColor = colorDialogText.Color;
        }

        private void buttonTextBackColor_Click(object sender, EventArgs e)
        {
            // Same pattern as the text colour, using the second dialog.
            if (colorDialogBack.ShowDialog() == DialogResult.OK)
                buttonTextBackColor.BackColor = colorDialogBack.Color;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo item lists set here define the indexes and size strings that the constructor
        /// and Start rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.numericCutLeft = new System.Windows.Forms.NumericUpDown();
            this.numericCutRight = new System.Windows.Forms.NumericUpDown();
            this.numericCutTop = new System.Windows.Forms.NumericUpDown();
            this.numericCutBottom = new System.Windows.Forms.NumericUpDown();
            this.checkResize = new System.Windows.Forms.CheckBox();
            this.radioAspectWidth = new System.Windows.Forms.RadioButton();
            this.radioAspectHeight = new System.Windows.Forms.RadioButton();
            this.radioFixedSize = new System.Windows.Forms.RadioButton();
            this.numericWidth = new System.Windows.Forms.NumericUpDown();
            this.numericHeight = new System.Windows.Forms.NumericUpDown();
            this.comboWatermark = new System.Windows.Forms.ComboBox();
            this.textImagePath = new System.Windows.Forms.TextBox();
            this.buttonBrowseImage = new System.Windows.Forms.Button();
            this.textWatermark = new System.Windows.Forms.TextBox();
            this.comboTextSize = new System.Windows.Forms.ComboBox();
            this.buttonTextColor = new System.Windows.Forms.Button();
            this.buttonTextBackColor = new System.Windows.Forms.Button();
            this.comboPosition = new System.Windows.Forms.ComboBox();
            this.numericPadding = new System.Windows.Forms.NumericUpDown();
            this.textOutput = new System.Windows.Forms.TextBox();
            this.buttonBrowseOutput = new System.Windows.Forms.Button();
            this.checkOverwrite = new System.Windows.Forms.CheckBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.colorDialogText = new System.Windows.Forms.ColorDialog();
            this.colorDialogBack = new System.Windows.Forms.ColorDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numericCutLeft);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numericCutRight);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numericCutTop);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numericCutBottom);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 160);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Crop (pixels)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 25);
            this.label1.Name = "label1";
            this.label1.Text = "Left";
            // 
            // numericCutLeft
            // 
            this.numericCutLeft.Location = new System.Drawing.Point(60, 22);
            this.numericCutLeft.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericCutLeft.Name = "numericCutLeft";
            this.numericCutLeft.Size = new System.Drawing.Size(60, 20);
            this.numericCutLeft.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(130, 25);
            this.label2.Name = "label2";
            this.label2.Text = "Right";
            // 
            // numericCutRight
            // 
            this.numericCutRight.Location = new System.Drawing.Point(180, 22);
            this.numericCutRight.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericCutRight.Name = "numericCutRight";
            this.numericCutRight.Size = new System.Drawing.Size(60, 20);
            this.numericCutRight.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 60);
            this.label3.Name = "label3";
            this.label3.Text = "Top";
            // 
            // numericCutTop
            // 
            this.numericCutTop.Location = new System.Drawing.Point(60, 57);
            this.numericCutTop.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericCutTop.Name = "numericCutTop";
            this.numericCutTop.Size = new System.Drawing.Size(60, 20);
            this.numericCutTop.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(130, 60);
            this.label4.Name = "label4";
            this.label4.Text = "Bottom";
            // 
            // numericCutBottom
            // 
            this.numericCutBottom.Location = new System.Drawing.Point(180, 57);
            this.numericCutBottom.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericCutBottom.Name = "numericCutBottom";
            this.numericCutBottom.Size = new System.Drawing.Size(60, 20);
            this.numericCutBottom.TabIndex = 3;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkResize);
            this.groupBox2.Controls.Add(this.radioAspectWidth);
            this.groupBox2.Controls.Add(this.radioAspectHeight);
            this.groupBox2.Controls.Add(this.radioFixedSize);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.numericWidth);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.numericHeight);
            this.groupBox2.Location = new System.Drawing.Point(272, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(270, 160);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Resize";
            // 
            // checkResize
            // 
            this.checkResize.AutoSize = true;
            this.checkResize.Location = new System.Drawing.Point(10, 20);
            this.checkResize.Name = "checkResize";
            this.checkResize.TabIndex = 0;
            this.checkResize.Text = "Resize the images";
            // 
            // radioAspectWidth
            // 
            this.radioAspectWidth.AutoSize = true;
            this.radioAspectWidth.Location = new System.Drawing.Point(10, 45);
            this.radioAspectWidth.Name = "radioAspectWidth";
            this.radioAspectWidth.TabIndex = 1;
            this.radioAspectWidth.Text = "Keep the aspect ratio from the width";
            // 
            // radioAspectHeight
            // 
            this.radioAspectHeight.AutoSize = true;
            this.radioAspectHeight.Location = new System.Drawing.Point(10, 70);
            this.radioAspectHeight.Name = "radioAspectHeight";
            this.radioAspectHeight.TabIndex = 2;
            this.radioAspectHeight.Text = "Keep the aspect ratio from the height";
            // 
            // radioFixedSize
            // 
            this.radioFixedSize.AutoSize = true;
            this.radioFixedSize.Location = new System.Drawing.Point(10, 95);
            this.radioFixedSize.Name = "radioFixedSize";
            this.radioFixedSize.TabIndex = 3;
            this.radioFixedSize.Text = "Fixed size, cropped to fill";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 128);
            this.label5.Name = "label5";
            this.label5.Text = "Width";
            // 
            // numericWidth
            // 
            this.numericWidth.Location = new System.Drawing.Point(60, 125);
            this.numericWidth.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericWidth.Name = "numericWidth";
            this.numericWidth.Size = new System.Drawing.Size(60, 20);
            this.numericWidth.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(135, 128);
            this.label6.Name = "label6";
            this.label6.Text = "Height";
            // 
            // numericHeight
            // 
            this.numericHeight.Location = new System.Drawing.Point(190, 125);
            this.numericHeight.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericHeight.Name = "numericHeight";
            this.numericHeight.Size = new System.Drawing.Size(60, 20);
            this.numericHeight.TabIndex = 5;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.comboWatermark);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.textImagePath);
            this.groupBox3.Controls.Add(this.buttonBrowseImage);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.textWatermark);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.comboTextSize);
            this.groupBox3.Controls.Add(this.buttonTextColor);
            this.groupBox3.Controls.Add(this.buttonTextBackColor);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.comboPosition);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.numericPadding);
            this.groupBox3.Location = new System.Drawing.Point(12, 180);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(530, 190);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Watermark";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 25);
            this.label7.Name = "label7";
            this.label7.Text = "Type";
            // 
            // comboWatermark
            // 
            this.comboWatermark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWatermark.Items.AddRange(new object[] { "None", "Image", "Text" });
            this.comboWatermark.Location = new System.Drawing.Point(90, 22);
            this.comboWatermark.Name = "comboWatermark";
            this.comboWatermark.Size = new System.Drawing.Size(120, 21);
            this.comboWatermark.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 55);
            this.label8.Name = "label8";
            this.label8.Text = "Image";
            // 
            // textImagePath
            // 
            this.textImagePath.Location = new System.Drawing.Point(90, 52);
            this.textImagePath.Name = "textImagePath";
            this.textImagePath.Size = new System.Drawing.Size(340, 20);
            this.textImagePath.TabIndex = 1;
            // 
            // buttonBrowseImage
            // 
            this.buttonBrowseImage.Location = new System.Drawing.Point(440, 50);
            this.buttonBrowseImage.Name = "buttonBrowseImage";
            this.buttonBrowseImage.Size = new System.Drawing.Size(80, 24);
            this.buttonBrowseImage.TabIndex = 2;
            this.buttonBrowseImage.Text = "Browse";
            this.buttonBrowseImage.Click += new System.EventHandler(this.buttonBrowseImage_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 85);
            this.label9.Name = "label9";
            this.label9.Text = "Text";
            // 
            // textWatermark
            // 
            this.textWatermark.Location = new System.Drawing.Point(90, 82);
            this.textWatermark.Name = "textWatermark";
            this.textWatermark.Size = new System.Drawing.Size(340, 20);
            this.textWatermark.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 115);
            this.label10.Name = "label10";
            this.label10.Text = "Text size";
            // 
            // comboTextSize
            // 
            this.comboTextSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTextSize.Items.AddRange(new object[] { "8", "10", "12", "14", "16", "18", "20", "24", "28", "32", "36", "48", "72" });
            this.comboTextSize.Location = new System.Drawing.Point(90, 112);
            this.comboTextSize.Name = "comboTextSize";
            this.comboTextSize.Size = new System.Drawing.Size(60, 21);
            this.comboTextSize.TabIndex = 4;
            // 
            // buttonTextColor
            // 
            this.buttonTextColor.Location = new System.Drawing.Point(170, 110);
            this.buttonTextColor.Name = "buttonTextColor";
            this.buttonTextColor.Size = new System.Drawing.Size(100, 24);
            this.buttonTextColor.TabIndex = 5;
            this.buttonTextColor.Text = "Text colour";
            this.buttonTextColor.Click += new System.EventHandler(this.buttonTextColor_Click);
            // 
            // buttonTextBackColor
            // 
            this.buttonTextBackColor.Location = new System.Drawing.Point(280, 110);
            this.buttonTextBackColor.Name = "buttonTextBackColor";
            this.buttonTextBackColor.Size = new System.Drawing.Size(100, 24);
            this.buttonTextBackColor.TabIndex = 6;
            this.buttonTextBackColor.Text = "Background";
            this.buttonTextBackColor.Click += new System.EventHandler(this.buttonTextBackColor_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 150);
            this.label11.Name = "label11";
            this.label11.Text = "Position";
            // 
            // comboPosition
            // 
            this.comboPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPosition.Items.AddRange(new object[] { "Top left", "Top center", "Top right", "Bottom left", "Bottom center", "Bottom right", "Middle left", "Center", "Middle right", "Random" });
            this.comboPosition.Location = new System.Drawing.Point(90, 147);
            this.comboPosition.Name = "comboPosition";
            this.comboPosition.Size = new System.Drawing.Size(120, 21);
            this.comboPosition.TabIndex = 7;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(230, 150);
            this.label12.Name = "label12";
            this.label12.Text = "Padding";
            // 
            // numericPadding
            // 
            this.numericPadding.Location = new System.Drawing.Point(290, 147);
            this.numericPadding.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericPadding.Name = "numericPadding";
            this.numericPadding.Size = new System.Drawing.Size(60, 20);
            this.numericPadding.TabIndex = 8;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.textOutput);
            this.groupBox4.Controls.Add(this.buttonBrowseOutput);
            this.groupBox4.Controls.Add(this.checkOverwrite);
            this.groupBox4.Location = new System.Drawing.Point(12, 378);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(530, 80);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Output";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 25);
            this.label13.Name = "label13";
            this.label13.Text = "Folder";
            // 
            // textOutput
            // 
            this.textOutput.Location = new System.Drawing.Point(90, 22);
            this.textOutput.Name = "textOutput";
            this.textOutput.Size = new System.Drawing.Size(340, 20);
            this.textOutput.TabIndex = 0;
            // 
            // buttonBrowseOutput
            // 
            this.buttonBrowseOutput.Location = new System.Drawing.Point(440, 20);
            this.buttonBrowseOutput.Name = "buttonBrowseOutput";
            this.buttonBrowseOutput.Size = new System.Drawing.Size(80, 24);
            this.buttonBrowseOutput.TabIndex = 1;
            this.buttonBrowseOutput.Text = "Browse";
            this.buttonBrowseOutput.Click += new System.EventHandler(this.buttonBrowseOutput_Click);
            // 
            // checkOverwrite
            // 
            this.checkOverwrite.AutoSize = true;
            this.checkOverwrite.Location = new System.Drawing.Point(10, 52);
            this.checkOverwrite.Name = "checkOverwrite";
            this.checkOverwrite.TabIndex = 2;
            this.checkOverwrite.Text = "Overwrite the original files";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 470);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(420, 23);
            this.progressBar1.TabIndex = 4;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(12, 500);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Text = "";
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(442, 466);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(100, 30);
            this.buttonStart.TabIndex = 5;
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp";
            this.openFileDialog1.RestoreDirectory = true;
            // 
            // ExportSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(554, 525);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export settings";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
