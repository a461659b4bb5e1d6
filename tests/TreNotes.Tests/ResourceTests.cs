using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using NUnit.Framework;

namespace TreNotes.Tests
{
    // The program's messages and form images are embedded under the names its code asks for.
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
    }
}
