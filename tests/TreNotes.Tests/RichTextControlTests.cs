/*
 * Drives RichTextControl and RichTextPrintDoc against a real RichTextBox. Each test creates the
 * box's window first, because the RichTextControl is built from box.Handle. Formatting is checked
 * by selecting single characters, and pages are counted through a preview controller, so no
 * printer is needed.
 */
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using RichTextSupport;

namespace TreNotes.Tests
{
    // The note editor's Bold and Bullet commands act on the selection of the note box; a note is
    // printed page by page.
    [TestFixture]
    public class RichTextControlTests
    {
        /// <summary>
        /// Selecting one character moves the box's selection, so callers must reselect before the
        /// next command.
        /// </summary>
        static bool IsBold(RichTextBox box, int pos)
        {
            box.Select(pos, 1);
            return box.SelectionFont.Bold;
        }

        [Test]
        public void BoldTogglesTheSelectionOnly()
        {
            using (RichTextBox box = new RichTextBox())
            {
                box.CreateControl();
                box.Text = "one two\nthree";
                RichTextControl ctrl = new RichTextControl(box.Handle);

                // In "one two\nthree", 4 through 9 is "two\nth"; position 3 is the space and 10 is
                // the 'r', both outside the selection.
                box.Select(4, 6);
                ctrl.ToggleBold();
                Assert.AreEqual("two\nth", box.SelectedText);
                Assert.AreEqual(new[] { false, true, true, true, false },
                    new[] { IsBold(box, 3), IsBold(box, 4), IsBold(box, 6), IsBold(box, 9), IsBold(box, 10) });

                // IsBold left a one-character selection, so the range is set again before the
                // toggle clears the bold.
                box.Select(4, 6);
                ctrl.ToggleBold();
                Assert.IsFalse(IsBold(box, 4) || IsBold(box, 9));
            }
        }

        [Test]
        public void BulletTogglesTheSelectedParagraphs()
        {
            using (RichTextBox box = new RichTextBox())
            {
                box.CreateControl();
                box.Text = "one\ntwo\nthree";
                RichTextControl ctrl = new RichTextControl(box.Handle);

                // The range 1 through 4 spans "ne\nt", which touches lines one and two but not
                // three, so only those two paragraphs get a bullet.
                box.Select(1, 4);
                ctrl.ToggleBullet();
                Assert.AreEqual(new[] { "\u00b7 one", "\u00b7 two", "three" }, box.Lines);

                // The selection is unchanged, so the second toggle removes both bullets.
                ctrl.ToggleBullet();
                Assert.AreEqual(new[] { "one", "two", "three" }, box.Lines);
            }
        }

        /// <summary>
        /// The timeout fails the test if printing never reports its last page.
        /// </summary>
        [Test, Timeout(60000)]
        public void LongNotePrintsOnSeveralPagesAndEnds()
        {
            using (RichTextBox box = new RichTextBox())
            {
                box.CreateControl();
                // 200 short lines should overflow a single page at the default page settings.
                box.Text = string.Join("\n", Enumerable.Range(1, 200).Select(i => "Line " + i));
                RichTextPrintDoc doc = new RichTextPrintDoc(box);
                // The preview controller draws pages in memory and keeps one entry per page.
                PreviewPrintController pages = new PreviewPrintController();
                doc.PrintController = pages;
                doc.Print();
                Assert.Greater(pages.GetPreviewPageInfo().Length, 1);
            }
        }
    }
}
