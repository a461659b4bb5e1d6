using System.Collections.Generic;
using System.IO;
using System.Text;
using NUnit.Framework;

namespace TreNotes.Tests
{
    // The item records of a .tnx file: each item is written with Store and read back with Restore,
    // the tree rebuilt from the stored levels.
    [TestFixture]
    public class ItemStoreTests
    {
        static byte[] StoreAll(IEnumerable<BasicItem> items, int version)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream, new UnicodeEncoding());
            foreach (BasicItem item in items)
                item.Store(writer, version);
            writer.Flush();
            return stream.ToArray();
        }

        static BinaryReader Reader(byte[] data)
        {
            return new BinaryReader(new MemoryStream(data), new UnicodeEncoding());
        }

        [Test]
        public void FolderTreeKeepsNamesLevelsAndFlags()
        {
            ViewFolderItem root = new ViewFolderItem(1, "Root");
            ViewFolderItem child = new ViewFolderItem(2, "Child ä");
            ViewFolderItem grandChild = new ViewFolderItem(3, "Grand child");
            root.Add(child);
            child.Add(grandChild);
            child.Expanded = true;
            child.Ascending = false;
            child.SortKey = SortType.SortPriority;

            BinaryReader reader = Reader(StoreAll(new BasicItem[] { root, child, grandChild }, AppVersions.DataVersion));
            List<ViewFolderItem> back = new List<ViewFolderItem>();
            for (int i = 0; i < 3; i++)
                back.Add(new ViewFolderItem(reader, AppVersions.DataVersion));

            Assert.AreEqual(new[] { "Root", "Child ä", "Grand child" }, back.ConvertAll(b => b.Name).ToArray());
            Assert.AreEqual(new[] { 0, 1, 2 }, back.ConvertAll(b => b.Level).ToArray());
            Assert.IsTrue(back[1].Expanded);
            Assert.IsFalse(back[1].Ascending);
            Assert.AreEqual(SortType.SortPriority, back[1].SortKey);
            Assert.IsFalse(back[0].Expanded);
            Assert.AreEqual(SortType.SortManual, back[0].SortKey);
            Assert.AreEqual(reader.BaseStream.Length, reader.BaseStream.Position);
        }

        [Test]
        public void RestoreMendsOldAndBadValues()
        {
            ViewFolderItem byDate = new ViewFolderItem(1200, string.Empty);
            byDate.SortKey = SortType.SortCreatedDate;
            ViewFolderItem badSort = new ViewFolderItem(1, "x");
            badSort.SortKey = 16;
            byte[] data = StoreAll(new BasicItem[] { byDate, badSort }, 500);

            BinaryReader reader = Reader(data);
            ViewFolderItem v500 = new ViewFolderItem(reader, 500);
            Assert.AreEqual(SortType.SortManual, v500.SortKey, "a version 500 file sorts by creation as manual");
            Assert.AreEqual(BasicItem.DefaultIcon, v500.Icon, "icons past 1042 are stored as the default in old versions");
            Assert.AreEqual("<Blank Name>", v500.Name);
            Assert.AreEqual(SortType.SortName, new ViewFolderItem(reader, 500).SortKey, "an unknown sort key becomes sort by name");

            ViewFolderItem v610 = new ViewFolderItem(Reader(StoreAll(new BasicItem[] { byDate }, 610)), 610);
            Assert.AreEqual(SortType.SortCreatedDate, v610.SortKey);
            Assert.AreEqual(1200, v610.Icon);
        }
    }
}
