/*
 * Checks that the program's strings and form images load by name, that icon ids yield bitmaps, and
 * that a small item tree exported to XML under one culture imports back into a .tnx file with its
 * fields and link intact. Each test builds its own objects. The XML test changes the thread
 * culture and writes two temporary files, and it restores or deletes all of these in a finally
 * block, so a failing assertion leaves nothing behind.
 */
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace TreNotes.Tests
{
    // The program's messages and form images are embedded under the names its code asks for; the
    // icon library and the XML import schema lie beside it.
    [TestFixture]
    public class ResourceTests
    {
        [Test]
        public void MessagesAndFormImagesResolve()
        {
            AppRes res = new AppRes();
            StringAssert.Contains("*.tnx", res.GetString("TnxFilter"));
            // Two description and pattern pairs joined by '|' split into 4 parts; a third filter
            // would give 6.
            Assert.AreEqual(4, res.GetString("SaveTnxFilter").Split('|').Length, "two filters, as Save As picks the version by index");
            // The message must place the line number at {0} and the text at {1}, so 3 and "x" give
            // exactly this string.
            Assert.AreEqual("Line 3 cannot be imported: x", string.Format(res.GetString("TextImpBadLine"), 3, "x"));

            // The form's resources are found by the base name TreNotes.MainForm in the same
            // assembly as AppRes.
            ResourceManager form = new ResourceManager("TreNotes.MainForm", typeof(AppRes).Assembly);
            Assert.IsInstanceOf<Image>(form.GetObject("appearance2.Image"));
            Assert.IsInstanceOf<Icon>(form.GetObject("$this.Icon"));
            ImageList noteImages = new ImageList();
            // Assigning the streamer loads its stored images into the list, so the count reflects
            // what was serialized.
            noteImages.ImageStream = (ImageListStreamer)form.GetObject("NoteImages.ImageStream");
            Assert.AreEqual(3, noteImages.Images.Count, "one image per note type");
        }

        // GetIcon has no fallback, so each id must be an icon of TreNotesIcon.dll.
        [Test]
        public void ItemIconsGiveItemAndLinkOverlayIcons()
        {
            ItemIcons icons = new ItemIcons();
            // The third call passes true, the variant the test name ties to the link overlay; each
            // bitmap is disposed when its using block ends.
            using (Bitmap item = icons.GetIcon("826"))
            using (Bitmap overlay = icons.GetIcon("800"))
            using (Bitmap linked = icons.GetSmallIcon("826", true))
            {
                Assert.IsNotNull(item);
                Assert.IsNotNull(overlay);
                Assert.IsNotNull(linked);
            }
        }

        [Test]
        public void XmlExportImportsBackWithTheSchema()
        {
            // A Guid in the name keeps repeated or parallel runs from sharing a file.
            string xml = Path.Combine(Path.GetTempPath(), "XmlBack-" + System.Guid.NewGuid() + ".xml");
            // Plans holds First, First holds Nested and also a link to Nested, so the import must
            // restore both a child and a link to that same child.
            FolderItem root = new FolderItem("Plans");
            StdItem first = new StdItem(826, "First");
            StdItem nested = new StdItem(827, "Nested");
            // UTF-16 stores "A note" in 12 bytes, and SetNote gets that byte count along with the
            // bytes.
            byte[] note = Encoding.Unicode.GetBytes("A note");
            root.Add(first);
            first.Add(nested);
            nested.SetNote(note.Length, note);
            nested.DueDate = new System.DateTime(2026, 5, 4);
            // The reminder's day and its time of day are passed separately; the time rides on the
            // date 1/1/1.
            nested.SetReminderTime(new System.DateTime(2026, 5, 3), new System.DateTime(1, 1, 1, 9, 30, 0));
            nested.CreatedTime = new System.DateTime(2025, 1, 2, 3, 4, 5);
            LinkItem link = new LinkItem();
            link.ItemLink = nested;
            first.AddLink(link);
            CommonData data = new CommonData();
            data.AppConf = new Configs();
            data.CurFile = new DataFile(xml, root, NoteTypes.PlainText);
            // The current culture is saved so that it can be restored before the import and again
            // in finally.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Written where the calendar counts other years, read back with any.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
                Assert.IsTrue(new XmlExport(data).ToXml(xml, root));
                Thread.CurrentThread.CurrentCulture = culture;
                string tnx = new XmlImport(data).ImportXml(xml, NoteTypes.PlainText);
                // The import writes next to the XML with the extension changed to .tnx and returns
                // that path.
                Assert.AreEqual(Path.ChangeExtension(xml, ".tnx"), tnx);

                // A fresh DataFile reads the file from disk, so nothing is shared with the tree
                // that was exported.
                DataFile back = new DataFile(tnx);
                Assert.AreEqual(DataFile.LoadResult.Success, back.Load());
                Assert.AreEqual("Plans", back.Root.Name);
                // Root[0][0] is the first child of First, which is Nested.
                StdItem item = (StdItem)back.Root[0][0];
                Assert.AreEqual("Nested", item.Name);
                Assert.AreEqual(827, item.Icon);
                Assert.AreEqual("A note", Encoding.Unicode.GetString(item.GetNote()));
                // Thai Buddhist years run 543 ahead, so a year written in the culture's format
                // would read back as 2569 and fail here.
                Assert.AreEqual(nested.DueDate, item.DueDate);
                Assert.IsTrue(item.ReminderSet);
                Assert.AreEqual(nested.ReminderTime, item.ReminderTime);
                Assert.AreEqual(nested.CreatedTime, item.CreatedTime);
                IEnumerator links = ((StdItem)back.Root[0]).GetLinkEnumerator();
                Assert.IsTrue(links.MoveNext());
                // AreSame requires that the loaded link point to the loaded item object itself.
                Assert.AreSame(item, ((LinkItem)links.Current).ItemLink);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                // File.Delete does not throw for a missing file, so cleanup still works if the
                // export or the import failed.
                File.Delete(xml);
                File.Delete(Path.ChangeExtension(xml, ".tnx"));
            }
        }
    }
}
