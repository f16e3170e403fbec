/*
 * Shows the list of images to edit and keeps it on disk with BinaryFormatter in data\images.fdt
 * under Form1.dir, next to the editor options held in Set. The constructor loads the settings and
 * the stored list and then fills listView1. The add buttons append to images and listView1
 * together and then save, and delete removes from both before saving. The static wn points at the
 * instance built most recently, and settings is shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ImageBlaster;
using System.Runtime.Serialization;
using System.Reflection;
using System.Xml.Serialization;

namespace ImageEditor
{
    /// <summary>
    /// Keeps the list of images to edit. images and the rows of listView1 are filled in the
    /// same order, so row i shows images[i].path.
    /// </summary>
    public class ImageEditor : UserControl
    {
        public static ImageEditor wn;
        public List<ImageObj> images = new List<ImageObj>();

        /// <summary>
        /// Shared by every instance and replaced as a whole by each constructor call.
        /// </summary>
        public static Set settings = new Set();

        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private BackgroundWorker backgroundWorker1;
        private Timer timer1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private FolderBrowserDialog folderBrowserDialog1;
        private OpenFileDialog openFileDialog1;
        private Button button3;
        private Button button1;
        private Button button2;
        public ListView listView1;
        private ColumnHeader columnHeader1;
        private Label label2;
        private Label label1;
        private IContainer components = null;

        public ImageEditor()
        {
            InitializeComponent();

            // Load returns a new Set and leaves this one alone, so its result has to be assigned.
            // A missing or unreadable file gives the field defaults.
            settings = settings.Load();


            wn = this;

            LoadImages();
            for (int i = 0; i < images.Count; i++)
                listView1.Items.Add(images[i].path);
        }

        /// <summary>
        /// Serializes to images_b.fdt first and copies that over images.fdt only when the write
        /// succeeded, so a failed serialize leaves the previous list file in place. All errors are
        /// swallowed.
        /// </summary>
        public void SaveImages()
        {
            bool failed = false;
            try
            {
                using (Stream stream = File.Open(Form1.dir + "\\data\\images_b.fdt", FileMode.Create))
                {
                    var bformatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    bformatter.Serialize(stream, images);
                }
            }
            catch (Exception ex)
            {
                failed = true;
            }

            if (!failed)
            {
                try
                {
                    File.Copy(Form1.dir + "\\data\\images_b.fdt", Form1.dir + "\\data\\images.fdt", true);
                    File.Delete(Form1.dir + "\\data\\images_b.fdt");
                }
                catch (Exception ex2)
                {

                }
            }
        }

        /// <summary>
        /// Any failure to read or deserialize, including a type refused by ImageListBinder, leaves
        /// images as it was, which is the empty list on first construction.
        /// </summary>
        public void LoadImages()
        {
            if (File.Exists(Form1.dir + "\\data\\images.fdt"))
            {
                using (Stream stream = File.Open(Form1.dir + "\\data\\images.fdt", FileMode.Open))
                {
                    try
                    {
                        var bformatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        // Limits what the stream may create to the image list types. Anything else
                        // throws inside the try.
                        bformatter.Binder = new ImageListBinder();
                        images = (List<ImageObj>)bformatter.Deserialize(stream);
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }

            // Covers a stream that held a null list.
            if (images == null)
                images = new List<ImageObj>();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // From the highest index down, so each removal leaves the lower indices in place.
            for (int i = listView1.SelectedIndices.Count - 1; i >= 0; i--)
            {
                images.RemoveAt(listView1.SelectedIndices[i]);
            }
            // Rows are removed only after images has been trimmed, because removing them changes
            // the selection that the first loop reads its indices from.
            foreach (ListViewItem item in listView1.SelectedItems)
            {
                listView1.Items.Remove(item);
            }
            SaveImages();
        }

        /// <summary>
        /// Appends the message and a blank line to errorsImageEditor.txt in Form1.dir, and ignores
        /// a failed write.
        /// </summary>
        public static void Error(string error)
        {
            try
            {
                System.IO.File.AppendAllText(Form1.dir + "\\errorsImageEditor.txt", error + "\r\n\r\n");
            }
            catch (Exception ex)
            {

            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // An empty list stops here with a notice instead of opening ExportSettings.
            if (images.Count == 0)
            {
                MessageBox.Show("Add at least 1 image in your list before you can start editing.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ExportSettings es = new ExportSettings();
            es.ShowDialog(this);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the file with the program the system associates with it. With no row
                // selected the index throws, and that exception is swallowed like any failure to
                // start.
                System.Diagnostics.Process.Start(listView1.SelectedItems[0].Text);
            }
            catch (Exception ex)
            {

            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                DirectoryInfo d = new DirectoryInfo(folderBrowserDialog1.SelectedPath);

                string[] allowedExtensions = {".jpg", ".bmp", ".png", ".jpeg"};

                // Only the top level of the folder is scanned, and the extension is lowered before
                // the test, so .JPG counts as .jpg.
                var files = d.EnumerateFiles("*", SearchOption.TopDirectoryOnly).Where(file => allowedExtensions.Contains(file.Extension.ToLower()));

                int tick = 0;
                foreach (var file in files)
                {
                    tick++;

                    // In trial mode the loop stops at the sixth file of this batch, or once the
                    // list already holds more than five rows. The row count is read before each
                    // add, so with 3 rows listed, three more files go in (rows reach 6) and the
                    // fourth is refused.
                    if ((tick > 5 || listView1.Items.Count > 5) && Form1.trial)
                    {
                        System.Windows.Forms.MessageBox.Show("You cannot add more than 5 images in trial mode. Get full version at http://vendor.example/download/", "Information", System.Windows.Forms.MessageBoxButtons.OK,
System.Windows.Forms.MessageBoxIcon.Information);
                        break;
                    }


                    
                    images.Add(new ImageObj(file.FullName));
                    listView1.Items.Add(file.FullName);
                }
                // Runs even when the trial limit broke the loop, so the files added before the
                // stop are kept.
                SaveImages();
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (openFileDialog1.FileNames.Length > 0)
                {
                    int tick = 0;
                    foreach (string fileName in openFileDialog1.FileNames)
                    {
                        tick++;
                        // The same trial limit as the folder import, counted over the files picked
                        // in the dialog.
                        if ((tick > 5 || listView1.Items.Count > 5) && Form1.trial)
                        {
                            System.Windows.Forms.MessageBox.Show("You cannot add more than 5 images in trial mode. Get full version at http://vendor.example/download/", "Information", System.Windows.Forms.MessageBoxButtons.OK,
System.Windows.Forms.MessageBoxIcon.Information);
                            break;
                        }
                        
                        images.Add(new ImageObj(fileName));
                        listView1.Items.Add(fileName);
                    }
                }
                SaveImages();
            }
        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // This is the Open menu action, with the Count check keeping an empty selection from
            // reaching the index.
            if (listView1.SelectedItems.Count != 0)
            {
                try
                {
                    System.Diagnostics.Process.Start(listView1.SelectedItems[0].Text);
                }
                catch (Exception ex)
                {

                }
            }
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {

        }

        /// <summary>
        /// The designer container holds the context menu and the timer, so disposing it releases
        /// them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the three buttons, both context menu items, the list's
        /// double-click and the worker to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(872, 84);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Image = ImageBlaster.Properties.Resources.start_edit;
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.Location = new System.Drawing.Point(760, 39);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(106, 39);
            this.button2.TabIndex = 7;
            this.button2.Text = "Start editing";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Image = ImageBlaster.Properties.Resources.browse;
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button3.Location = new System.Drawing.Point(196, 39);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(136, 39);
            this.button3.TabIndex = 6;
            this.button3.Text = "Browse for images";
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button1
            // 
            this.button1.Image = ImageBlaster.Properties.Resources.browse;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(8, 39);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(164, 39);
            this.button1.TabIndex = 5;
            this.button1.Text = "Add all images from folder";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.listView1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(5, 89);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(872, 548);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(3, 16);
            this.listView1.Name = "listView1";
            this.listView1.ShowGroups = false;
            this.listView1.Size = new System.Drawing.Size(866, 529);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(108, 48);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp";
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.RestoreDirectory = true;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "File path";
            this.columnHeader1.Width = 800;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.label1.Location = new System.Drawing.Point(6, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(266, 18);
            this.label1.TabIndex = 8;
            this.label1.Text = "Step 1: Add the images you want to edit";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.label2.Location = new System.Drawing.Point(655, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(211, 18);
            this.label2.TabIndex = 8;
            this.label2.Text = "Step 2: Start editing the images";
            // 
            // ImageEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ImageEditor";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(882, 642);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }

    /// <summary>
    /// Holds one image path. Its custom serialization writes only the "path" value, and the
    /// deserialization constructor reads it back, keeping the empty default if that fails.
    /// </summary>
    [Serializable]
    [Obfuscation(ApplyToMembers = true)]
    public class ImageObj : ISerializable
    {
        public string path = "";

        public ImageObj(string path)
        {
            this.path = path;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            try
            {
                info.AddValue("path", path);
            }
            catch (Exception ex)
            {

            }
        }

        public ImageObj(SerializationInfo info, StreamingContext ctxt)
        {
            try
            {
                path = (string)info.GetValue("path", typeof(string));
            }
            catch (Exception ex)
            {

            }
        }
    }

    /// <summary>
    /// Resolves each serialized type from its name and assembly and accepts only
    /// List&lt;ImageObj&gt;, ImageObj and ImageObj[]. Anything else throws SerializationException,
    /// which LoadImages catches.
    /// </summary>
    internal sealed class ImageListBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == typeof(List<ImageObj>) || type == typeof(ImageObj) || type == typeof(ImageObj[]))
                return type;
            throw new SerializationException("Unexpected type in image list.");
        }
    }

    /// <summary>
    /// Editor options stored as Unicode XML in data\settings_editor.cfg. The XmlElement attributes
    /// make XmlSerializer write the Color fields through XmlColor.
    /// </summary>
    public class Set
    {
        public int cutl_ = 0;
        public int cutr_ = 0;
        public int cutt_ = 0;
        public int cutb_ = 0;

        public int padding = 0;

        public bool resize_fixed_size = false;
        public bool resize = false;
        public bool aspect_ratio = true;
        public bool aspect_ratio_height = false;

        
        public int new_width = 640;
        public int new_height = 480;

        public bool overwrite_files = false;

        public string output = "c:\\";

        public WatermarkType watermark = WatermarkType.none;
        public string watermark_image_path = "";

        public string watermark_text = "";
        public string text_size = "18";
        public int text_size_index = 5;

        public int watermark_position = 0;

        [XmlElement(Type = typeof(XmlColor))]
        public Color text_color = Color.White;
        [XmlElement(Type = typeof(XmlColor))]
        public Color text_back_color = Color.DarkGray;

        public int number_to_grab = 20;

        [Obfuscation(Exclude = true)]
        public enum WatermarkType
        {
            none,image, text
        }

        /// <summary>
        /// Writes settingsb_editor.cfg first and copies it over settings_editor.cfg only after a
        /// successful serialize, so a failed write keeps the old settings file. Errors are
        /// swallowed.
        /// </summary>
        public void Save()
        {
            bool failed = false;
            try
            {
                XmlSerializer x = new XmlSerializer(this.GetType());
                using (TextWriter writer = new StreamWriter(Form1.dir + "\\data\\settingsb_editor.cfg", false, Encoding.Unicode))
                {
                    x.Serialize(writer, this);
                }
            }
            catch (Exception ex)
            {
                failed = true;
            }

            if (!failed)
            {
                try
                {
                    System.IO.File.Copy(Form1.dir + "\\data\\settingsb_editor.cfg", Form1.dir + "\\data\\settings_editor.cfg", true);
                    System.IO.File.Delete(Form1.dir + "\\data\\settingsb_editor.cfg");
                }
                catch (Exception ex)
                {

                }
            }
        }

        /// <summary>
        /// An empty file argument means the default path. Returns the deserialized copy, or a fresh
        /// Set with the field defaults on any failure.
        /// </summary>
        public Set Load(string file = "")
        {
            if (file == "")
                file = Form1.dir + "\\data\\settings_editor.cfg";

            try
            {
                var x = new XmlSerializer(this.GetType());
                using (var reader = new StreamReader(file))
                {
                    return (Set)x.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {

            }
            return new Set();
        }
    }
}
