/*
 * Tests that save a DataFile to a new temporary path, read it back with a second DataFile, and
 * check what the reloaded copy holds: the item tree, notes, links, categories, view settings and
 * password. Further tests cover the CheckPassword event, which decides whether Load succeeds, the
 * ExternalChanged event, raised when the file changed on disk after loading, and the result for a
 * file that does not exist. SetUp gives each test its own path and TearDown deletes it.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NUnit.Framework;

namespace TreNotes.Tests
{
    // The .tnx document: saved and loaded back, password check, outside changes, missing file.
    [TestFixture]
    public class DataFileTests
    {
        /// <summary>
        /// Each test gets a new name built from a Guid, so tests never share a file.
        /// </summary>
        string mPath;

        [SetUp]
        public void SetUp()
        {
            mPath = Path.Combine(Path.GetTempPath(), "DataFileTests-" + Guid.NewGuid() + ".tnx");
        }

        [TearDown]
        public void TearDown()
        {
            // File.Delete does not throw when the file is absent, so a test that never writes the
            // file still tears down.
            File.Delete(mPath);
        }

        /// <summary>
        /// Passes 826 as it stands; the caller gives the creation time so the reloaded time can be
        /// compared exactly.
        /// </summary>
        static StdItem NewItem(string name, DateTime created)
        {
            StdItem item = new StdItem(826, name);
            item.CreatedTime = created;
            return item;
        }

        /// <summary>
        /// The cast throws InvalidCastException if that child is not a StdItem.
        /// </summary>
        static StdItem Child(BasicItem item, int index)
        {
            return (StdItem)item[index];
        }

        [Test]
        public void PlainTextFileComesBackEqual()
        {
            SaveAndLoadBack(NoteTypes.PlainText);
        }

        [Test]
        public void RichTextFileComesBackEqual()
        {
            SaveAndLoadBack(NoteTypes.RichTextFormat);
        }

        // A nested tree, a note, a URL and an item link, categories and view settings.
        void SaveAndLoadBack(NoteTypes noteType)
        {
            // The items are created one second apart, so each has its own time and a mixed-up item
            // would fail the CreatedTime check.
            DateTime created = new DateTime(2020, 5, 6, 7, 8, 9);
            FolderItem root = new FolderItem("Root");
            StdItem first = NewItem("First", created);
            StdItem nested = NewItem("Nested", created.AddSeconds(1));
            StdItem second = NewItem("Second", created.AddSeconds(2));
            root.Add(first);
            first.Add(nested);
            root.Add(second);
            nested.Category = "Work";
            nested.Priority = 3;
            // The plain note is UTF-16 text with a non-ASCII letter, so a change of encoding in
            // the round trip would alter its bytes. The rich note is RTF stored as ASCII bytes.
            byte[] note = noteType == NoteTypes.PlainText ? Encoding.Unicode.GetBytes("Plain note ä")
                : Encoding.ASCII.GetBytes(@"{\rtf1\ansi Rich \b note\b0\par}");
            nested.SetNote(note.Length, note);
            LinkItem url = new LinkItem();
            url.Name = "Site";
            url.Link = "http://example.org";
            second.AddLink(url);
            LinkItem toNested = new LinkItem();
            toNested.Name = "To nested";
            toNested.ItemLink = nested;
            second.AddLink(toNested);

            DataFile file = new DataFile(mPath, root, noteType);
            file.AddCategory("Home");
            file.View = ViewType.PriorityView;
            file.OtherSort = 4;
            file.OtherSortAsc = false;
            file.HideCompleted = true;
            file.ShowStat = true;
            file.ReadOnlyNotes = true;
            // Set by hand so that the next assertion shows that Save clears it.
            file.Modified = true;
            Assert.IsTrue(file.Save());
            Assert.IsFalse(file.Modified);

            // The one-argument constructor only names the path; the tree and settings come from
            // Load.
            DataFile back = new DataFile(mPath);
            Assert.AreEqual(DataFile.LoadResult.Success, back.Load());
            Assert.AreEqual(noteType, back.NoteType);
            Assert.AreEqual(AppVersions.DataVersion, back.OriginalVersion);
            Assert.AreEqual("Root", back.Root.Name);
            Assert.AreEqual(2, back.Root.Count);
            StdItem backNested = Child(Child(back.Root, 0), 0);
            Assert.AreEqual("Nested", backNested.Name);
            // Nested sits two steps below Root (Root, First, Nested), and the test expects Level
            // 2.
            Assert.AreEqual(2, backNested.Level);
            Assert.AreEqual(created.AddSeconds(1), backNested.CreatedTime);
            Assert.AreEqual(3, backNested.Priority);
            // NUnit compares the two arrays element by element, so the note must come back byte
            // for byte.
            Assert.AreEqual(note, backNested.GetNote());
            // The note pane's box shows the note's text.
            RichTextBox box = new RichTextBox();
            // The stream type matches how the note was encoded: UTF-16 plain text, or RTF.
            box.LoadFile(back.ConvertNoteForEdit(backNested.GetNote()), noteType == NoteTypes.PlainText ?
                RichTextBoxStreamType.UnicodePlainText : RichTextBoxStreamType.RichText);
            // Trailing newlines that the box adds are trimmed. In the RTF, \b, \b0 and \par are
            // formatting, so the box text is only "Rich note".
            Assert.AreEqual(noteType == NoteTypes.PlainText ? "Plain note ä" : "Rich note", box.Text.TrimEnd('\n'));

            StdItem backSecond = Child(back.Root, 1);
            Assert.AreEqual(2, backSecond.GetLinkCount());
            Assert.AreEqual("http://example.org", backSecond.GetLink(0).Link);
            Assert.AreEqual("To nested", backSecond.GetLink(1).Name);
            // AreSame requires the link to point at the very object that was loaded as Nested, not
            // at an equal copy.
            Assert.AreSame(backNested, backSecond.GetLink(1).ItemLink);
            // The lookup of file ID 2 in the reloaded tree is expected to give Nested's hash code.
            Assert.AreEqual(backNested.GetHashCode(), back.GetHashCodeFromFileID(back.Root, 2));

            ArrayList categories = new ArrayList();
            IEnumerator e = back.GetCategoryEnumerator();
            while (e.MoveNext())
                categories.Add(e.Current);
            // "Work" was never passed to AddCategory. It is expected only because Nested carries
            // it, and the list comes back as Home, then Work.
            Assert.AreEqual(new[] { "Home", "Work" }, categories.ToArray());
            Assert.AreEqual(ViewType.PriorityView, back.View);
            Assert.AreEqual(4, back.OtherSort);
            Assert.IsFalse(back.OtherSortAsc);
            Assert.IsTrue(back.HideCompleted && back.ShowStat && back.ReadOnlyNotes);
            // None of these settings was set before saving, so each must come back false.
            Assert.IsFalse(back.HideNoStatus || back.ShowDueDate || back.ShowPriority);
            Assert.IsNull(back.Password);
        }

        [Test]
        public void PasswordCheckDecidesTheLoad()
        {
            DataFile file = new DataFile(mPath, new FolderItem("Root"), NoteTypes.PlainText);
            file.Password = DataFile.GetPasswordHash("secret");
            Assert.IsTrue(file.Save());

            // The lambda captures pass, so setting it to true later changes the answer the same
            // handler gives on the second load.
            bool pass = false;
            DataFile.CheckPasswordEventHandler check = (sender, e) =>
                e.CheckPassed = pass && DataFile.ComparePasswordHash(e.Password, DataFile.GetPasswordHash("secret"));
            DataFile refused = new DataFile(mPath);
            refused.CheckPassword += check;
            // The handler refuses the password, and Load reports AuthenticationFailed instead of
            // Success.
            Assert.AreEqual(DataFile.LoadResult.AuthenticationFailed, refused.Load());

            pass = true;
            DataFile passed = new DataFile(mPath);
            passed.CheckPassword += check;
            Assert.AreEqual(DataFile.LoadResult.Success, passed.Load());
            // An empty password gives null rather than a hash.
            Assert.IsNull(DataFile.GetPasswordHash(string.Empty));
        }

        [Test]
        public void CancelledSaveAfterOutsideChangeLeavesTheDisk()
        {
            Assert.IsTrue(new DataFile(mPath, new FolderItem("Root"), NoteTypes.PlainText).Save());
            DataFile file = new DataFile(mPath);
            Assert.AreEqual(DataFile.LoadResult.Success, file.Load());
            // These bytes only need to differ from the saved document; they are not a valid file.
            byte[] outside = { 1, 2, 3 };
            File.WriteAllBytes(mPath, outside);
            // Moves the write time an hour ahead so that it cannot match the time the file had
            // when Load read it.
            File.SetLastWriteTimeUtc(mPath, DateTime.UtcNow.AddHours(1));

            bool raised = false;
            // Choosing Cancel in the handler makes Save return false without writing. The byte
            // comparison below checks that the outside content is still on disk.
            file.ExternalChanged += (sender, e) => { raised = true; e.Action = FileChangeActions.Cancel; };
            Assert.IsFalse(file.Save());
            Assert.IsTrue(raised);
            Assert.AreEqual(outside, File.ReadAllBytes(mPath));
        }

        [Test]
        public void MissingFileIsNotFound()
        {
            // SetUp only picks a name, so nothing exists at mPath yet.
            Assert.AreEqual(DataFile.LoadResult.FileNotFound, new DataFile(mPath).Load());
        }
    }
}
