using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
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
            Assert.AreEqual(4, res.GetString("SaveTnxFilter").Split('|').Length, "two filters, as Save As picks the version by index");
            Assert.AreEqual("Line 3 cannot be imported: x", string.Format(res.GetString("TextImpBadLine"), 3, "x"));

            ResourceManager form = new ResourceManager("TreNotes.MainForm", typeof(AppRes).Assembly);
            Assert.IsInstanceOf<Image>(form.GetObject("appearance2.Image"));
            Assert.IsInstanceOf<Icon>(form.GetObject("$this.Icon"));
            ImageList noteImages = new ImageList();
            noteImages.ImageStream = (ImageListStreamer)form.GetObject("NoteImages.ImageStream");
            Assert.AreEqual(3, noteImages.Images.Count, "one image per note type");
        }

        // GetIcon has no fallback, so each id must be an icon of TreNotesIcon.dll.
        [Test]
        public void ItemIconsGiveItemAndLinkOverlayIcons()
        {
            ItemIcons icons = new ItemIcons();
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
            string xml = Path.Combine(Path.GetTempPath(), "XmlBack-" + System.Guid.NewGuid() + ".xml");
            FolderItem root = new FolderItem("Plans");
            StdItem first = new StdItem(826, "First");
            StdItem nested = new StdItem(827, "Nested");
            byte[] note = Encoding.Unicode.GetBytes("A note");
            root.Add(first);
            first.Add(nested);
            nested.SetNote(note.Length, note);
            CommonData data = new CommonData();
            data.AppConf = new Configs();
            data.CurFile = new DataFile(xml, root, NoteTypes.PlainText);
            try
            {
                Assert.IsTrue(new XmlExport(data).ToXml(xml, root));
                string tnx = new XmlImport(data).ImportXml(xml, NoteTypes.PlainText);
                Assert.AreEqual(Path.ChangeExtension(xml, ".tnx"), tnx);

                DataFile back = new DataFile(tnx);
                Assert.AreEqual(DataFile.LoadResult.Success, back.Load());
                Assert.AreEqual("Plans", back.Root.Name);
                StdItem item = (StdItem)back.Root[0][0];
                Assert.AreEqual("Nested", item.Name);
                Assert.AreEqual(827, item.Icon);
                Assert.AreEqual("A note", Encoding.Unicode.GetString(item.GetNote()));
            }
            finally
            {
                File.Delete(xml);
                File.Delete(Path.ChangeExtension(xml, ".tnx"));
            }
        }
    }
}
