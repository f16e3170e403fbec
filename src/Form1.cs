using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageBlaster
{
    /// <summary>
    /// The main window: one ImageEditor docked to fill it.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// The program's own folder. It holds data\images.fdt, data\settings_editor.cfg and
        /// errorsImageEditor.txt.
        /// </summary>
        public static string dir = Application.StartupPath;

        /// <summary>
        /// There is no licence code, so the program always runs in trial mode: five images at a time.
        /// </summary>
        public static readonly bool trial = true;

        private ImageEditor.ImageEditor imageEditor1;

        public Form1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.imageEditor1 = new ImageEditor.ImageEditor();
            this.SuspendLayout();
            // 
            // imageEditor1
            // 
            this.imageEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageEditor1.Location = new System.Drawing.Point(0, 0);
            this.imageEditor1.Name = "imageEditor1";
            this.imageEditor1.Size = new System.Drawing.Size(882, 642);
            this.imageEditor1.TabIndex = 0;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(882, 642);
            this.Controls.Add(this.imageEditor1);
            this.Name = "Form1";
            this.Text = "Image Editor";
            this.ResumeLayout(false);
        }
    }
}
