using System;
using System.IO;
using System.Windows.Forms;

namespace ImageBlaster
{
    static class Program
    {
        /// <summary>
        /// SaveImages and Set.Save write into dir\data and do nothing when it is missing, so the
        /// folder is made before the window opens.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Directory.CreateDirectory(Path.Combine(Form1.dir, "data"));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
