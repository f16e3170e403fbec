/*
 * Checks how ImageEditor keeps its image list and its settings on disk. The list written by
 * SaveImages comes back in order when a Form1 opens, a file of another type loads as empty, and
 * deleting from the context menu updates the view, the list and the saved file. Set must survive a
 * Save and Load round trip, and unreadable XML must give the defaults. Each test calls
 * Helpers.NewDir first, so it starts with an empty data folder.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ImageBlaster;
using Xunit;

namespace ImageEditor.Tests
{
    public class ImageEditorTests
    {
        private static string[] Rows(ImageEditor editor)
        {
            // Returns the visible text of each ListView row, in display order.
            return editor.listView1.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void StartShowsTheSavedListInOrder()
        {
            Helpers.NewDir();
            ImageEditor saver = new ImageEditor();
            saver.images.Add(new ImageObj("b.png"));
            saver.images.Add(new ImageObj("a.png"));
            // A new Form1 builds its own ImageEditor, which must read back this saved list.
            saver.SaveImages();

            using (Form1 form = new Form1())
            {
                // Single also asserts that Form1 holds exactly one ImageEditor control.
                ImageEditor editor = form.Controls.OfType<ImageEditor>().Single();
                Assert.Equal(new[] { "b.png", "a.png" }, Rows(editor));
            }
        }

        [Fact]
        public void ASavedListOfAnotherTypeLoadsAsEmpty()
        {
            string dir = Helpers.NewDir();
            // The file carries the name that ImageEditor loads its list from, but holds a
            // List<string>, so loading must leave both the list and the view empty rather than
            // fail.
            using (Stream stream = File.Create(Path.Combine(dir, "data", "images.fdt")))
                new BinaryFormatter().Serialize(stream, new System.Collections.Generic.List<string> { "a.png" });

            ImageEditor editor = new ImageEditor();
            Assert.Empty(editor.images);
            Assert.Empty(Rows(editor));
        }

        [Fact]
        public void DeleteRemovesTheSelectedImages()
        {
            Helpers.NewDir();
            using (Form1 form = new Form1())
            {
                form.Show();
                // The rows are added to both images and the ListView, so that deleting by
                // selection can remove the matching entries from each.
                ImageEditor editor = ImageEditor.wn;
                foreach (string path in new[] { "a.png", "b.png", "c.png" })
                {
                    editor.images.Add(new ImageObj(path));
                    editor.listView1.Items.Add(path);
                }
                editor.listView1.Items[0].Selected = true;
                editor.listView1.Items[1].Selected = true;
                editor.listView1.ContextMenuStrip.Items["deleteToolStripMenuItem"].PerformClick();

                Assert.Equal(new[] { "c.png" }, Rows(editor));
                Assert.Equal(new[] { "c.png" }, editor.images.Select(i => i.path));
            }
            // A new ImageEditor reads the list from disk, so the delete must also have saved it.
            Assert.Equal(new[] { "c.png" }, new ImageEditor().images.Select(i => i.path));
        }

        private static void AssertSame(Set expected, Set actual)
        {
            // Every public field of Set is compared, so a field added to Set is covered without
            // changing this helper.
            foreach (FieldInfo field in typeof(Set).GetFields())
                Assert.Equal(field.GetValue(expected), field.GetValue(actual));
        }

        [Fact]
        public void SettingsComeBackAsSavedAndBadXmlGivesTheDefaults()
        {
            string dir = Helpers.NewDir();
            // Every field gets a value, including colours with alpha 128 and 0, so the round trip
            // must keep the alpha channel too.
            Set set = new Set
            {
                cutl_ = 1, cutr_ = 2, cutt_ = 3, cutb_ = 4, padding = 5,
                resize = true, aspect_ratio = false, resize_fixed_size = true, new_width = 300, new_height = 200,
                overwrite_files = true, output = "out", watermark = Set.WatermarkType.text, watermark_image_path = "m.png",
                watermark_text = "mark", text_size = "24", text_size_index = 7, watermark_position = 9,
                text_color = Color.FromArgb(128, 10, 20, 30), text_back_color = Color.FromArgb(0, 40, 50, 60),
            };
            set.Save();
            AssertSame(set, new Set().Load());

            // XML cut off after one element cannot be read, so Load must return the defaults and
            // not a partly filled Set with cutl_ = 7.
            File.WriteAllText(Path.Combine(dir, "data", "settings_editor.cfg"), "<Set><cutl_>7</cutl_>");
            AssertSame(new Set(), new Set().Load());
        }
    }
}
