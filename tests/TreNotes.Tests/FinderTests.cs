/*
 * Builds small item trees in memory and runs searches and an insert against them without showing
 * the main window. Find walks a tree on a pool thread, tests each item below the root with
 * CheckItem and ShouldItemShown, and collects matches with AddFoundItem. It then reads the found
 * list on the calling thread and releases it. NewItem makes each item with a due date and an
 * optional RTF note, spaces creation times by the parent's child count and level, and adds the
 * item to its parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Infragistics.Win.UltraWinTree;
using NUnit.Framework;

namespace TreNotes.Tests
{
    // Find items (J67) through ItemFind as the find dialog's worker drives it, and adding an item
    // to the main tree (J32) through DataFile.AddItem and ItemMgr.AddItem.
    [TestFixture]
    public class FinderTests
    {
        static StdItem NewItem(BasicItem parent, string name, string rtfNote, DateTime due)
        {
            StdItem item = new StdItem(826, name);
            // Each earlier sibling adds one second and each parent level adds ten. For example, a
            // second child under a level 1 parent gets 1 + 1 × 10 = 11 seconds past the base time.
            item.CreatedTime = new DateTime(2020, 1, 1).AddSeconds(parent.Count + parent.Level * 10);
            item.DueDate = due;
            if (rtfNote != null)
            {
                // The note is handed over as the raw ASCII bytes of the RTF text, with its length
                // alongside.
                byte[] note = Encoding.ASCII.GetBytes(rtfNote);
                item.SetNote(note.Length, note);
            }
            parent.Add(item);
            return item;
        }

        // The walk of FindForm's worker, on a worker thread, then the found list as its progress
        // handler reads it.
        static string[] Find(ItemFind find)
        {
            // Task.Run moves the walk onto a pool thread. Wait blocks until the walk ends and
            // rethrows any exception wrapped in an AggregateException.
            Task.Run(() =>
            {
                // An explicit stack replaces recursion. Children are checked from last to first,
                // and any that have children are pushed to be walked later, so the visit order is
                // not the tree's order; the result is sorted afterwards.
                Stack<BasicItem> stack = new Stack<BasicItem>();
                stack.Push(find.GetRoot());
                while (stack.Count > 0)
                {
                    BasicItem parent = stack.Pop();
                    for (int i = parent.Count - 1; i >= 0; i--)
                    {
                        // The cast assumes every item below the root is a StdItem; any other kind
                        // throws here.
                        StdItem item = (StdItem)parent[i];
                        // An item is added only when both checks return true. An item that fails
                        // is still walked into, so its children can match.
                        if (find.CheckItem(item) && find.ShouldItemShown(item))
                            find.AddFoundItem(item);
                        if (item.Count > 0)
                            stack.Push(item);
                    }
                }
            }).Wait();
            // ReleaseFoundItems is in finally, so it runs after the names are copied out, even if
            // the copying throws.
            List<StdItem> found = find.GetFoundItems();
            try
            {
                // Sorted by name, so the asserts do not depend on walk order.
                return found.Select(item => item.Name).OrderBy(name => name).ToArray();
            }
            finally
            {
                find.ReleaseFoundItems();
            }
        }

        [Test]
        public void FindItemsByNameNotePhraseAndDueDate()
        {
            FolderItem root = new FolderItem("Root");
            StdItem shopping = NewItem(root, "Shopping", @"{\rtf1\ansi Buy milk\par}", new DateTime(2021, 3, 10));
            NewItem(shopping, "Milk run", null, new DateTime(2021, 3, 1));
            // DateTime.MinValue is the value an item has when no due date is set, as
            // ItemStoreTests also shows.
            NewItem(root, "Call Anna", @"{\rtf1\ansi Ask about \b milk\b0\par}", DateTime.MinValue);
            CommonData appData = new CommonData();
            appData.CurFile = new DataFile(null, root, NoteTypes.RichTextFormat);

            ItemFind byName = new ItemFind(appData) { NoteType = NoteTypes.RichTextFormat, Name = "milk" };
            // Name matching is case sensitive by default. "milk" finds nothing, since the only
            // name containing it is "Milk run"; with CaseInsensitive that item is found.
            Assert.AreEqual(new string[0], Find(byName));
            byName = new ItemFind(appData) { NoteType = NoteTypes.RichTextFormat, Name = "milk", CaseInsensitive = true };
            Assert.AreEqual(new[] { "Milk run" }, Find(byName));

            // The phrase is looked for in the note's text, not in its RTF.
            ItemFind byNote = new ItemFind(appData) { NoteType = NoteTypes.RichTextFormat, NotePhrase = "about milk" };
            // Only Call Anna matches. In its RTF a \b control word splits the phrase, and
            // Shopping's note has "milk" without "about".
            Assert.AreEqual(new[] { "Call Anna" }, Find(byNote));

            // With DateCompare 0, Milk run matches: it is due four days before DueDate. Shopping,
            // due five days after, does not, and Call Anna has no due date.
            ItemFind before = new ItemFind(appData) { NoteType = NoteTypes.RichTextFormat, DateCompare = 0, DueDate = new DateTime(2021, 3, 5) };
            Assert.AreEqual(new[] { "Milk run" }, Find(before));
            // With DateCompare 1, Shopping, due on the same day, matches even though DueDate
            // carries a 3 p.m. time, so only the day counts here.
            ItemFind on = new ItemFind(appData) { NoteType = NoteTypes.RichTextFormat, DateCompare = 1, DueDate = new DateTime(2021, 3, 10, 15, 0, 0) };
            Assert.AreEqual(new[] { "Shopping" }, Find(on));
        }

        [Test]
        public void AddedItemTakesItsPlaceInTheSortedParent()
        {
            FolderItem root = new FolderItem("Root");
            // Children of the root are kept sorted by name in ascending order, which decides where
            // Bravo lands.
            root.SortKey = SortType.SortName;
            root.Ascending = true;
            NewItem(root, "Alpha", null, DateTime.MinValue);
            StdItem charlie = NewItem(root, "Charlie", null, DateTime.MinValue);
            CommonData appData = new CommonData();
            appData.AppConf = new Configs();
            appData.Icons = new ItemIcons();
            appData.CurFile = new DataFile(null, root, NoteTypes.PlainText);
            // The add below takes its anchor from the tree's selected node, so the view must
            // select Charlie's node when it draws the tree.
            appData.CurFile.CurSel = charlie;
            // The tree control is never shown, and it is disposed at the end of the block.
            using (UltraTree tree = new UltraTree())
            {
                ViewDisplay view = new ViewDisplay(appData);
                view.DisplayDefaultView(tree);

                // As MainForm adds a sibling of the selected item: after it, then sorted by name.
                StdItem bravo = new StdItem(826, "Bravo");
                // DataFile.AddItem puts the item into the data tree and returns the parent it went
                // under. ItemMgr.AddItem then takes that parent to place the new node.
                BasicItem parent = appData.CurFile.AddItem(0, (BasicItem)tree.SelectedNodes[0].Tag, bravo);
                new ItemMgr(tree).AddItem(view, 0, parent, bravo);

                UltraTreeNode rootNode = tree.Nodes[0];
                Assert.AreEqual(new[] { "Alpha", "Bravo", "Charlie" },
                    rootNode.Nodes.Cast<UltraTreeNode>().Select(node => node.Text).ToArray());
                // The new node carries the item in its Tag, sits between Alpha and Charlie, and
                // becomes the selected node.
                Assert.AreSame(bravo, rootNode.Nodes[1].Tag);
                Assert.AreSame(rootNode.Nodes[1], tree.SelectedNodes[0]);
            }
        }
    }
}
