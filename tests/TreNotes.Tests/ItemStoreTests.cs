/*
 * Writes items through their own Store methods into an in-memory stream, then reads them back with
 * the matching constructors and Restore. The tests check which properties survive and how records
 * of old file versions are mended on reading. StoreAll writes the records back to back with
 * nothing between them, so a reader must know how many records to read and of which kind. Each
 * read must consume exactly its own bytes, which the checks on the stream position prove.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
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
            // Strings are written as UTF-16, and Reader uses the same encoding, so a name such as
            // "Child ä" comes back unchanged.
            BinaryWriter writer = new BinaryWriter(stream, new UnicodeEncoding());
            foreach (BasicItem item in items)
            {
                // StdItem.Store hides BasicItem.Store, and writes the base record first.
                if (item is StdItem)
                    ((StdItem)item).Store(writer, version);
                else
                    item.Store(writer, version);
            }
            // Flushed before ToArray, so nothing still held by the writer is missing from the
            // array.
            writer.Flush();
            return stream.ToArray();
        }

        static BinaryReader Reader(byte[] data)
        {
            return new BinaryReader(new MemoryStream(data), new UnicodeEncoding());
        }

        [Test]
        public void ItemTreeKeepsNamesLevelsFlagsColourDatesAndNote()
        {
            FolderItem root = new FolderItem("Root");
            StdItem child = new StdItem(830, "Child ä");
            StdItem grandChild = new StdItem(831, "Grand child");
            root.Add(child);
            child.Add(grandChild);
            child.Expanded = true;
            child.Ascending = false;
            child.SortKey = SortType.SortPriority;
            child.Bold = true;
            child.TextColour = Color.FromArgb(255, 10, 20, 30);
            child.DueDate = new DateTime(2026, 5, 4);
            child.CreatedTime = new DateTime(2025, 1, 2, 3, 4, 5);
            // The note is raw bytes to the item. Here it holds UTF-16 text and is compared byte
            // for byte after the round trip.
            byte[] note = Encoding.Unicode.GetBytes("a note");
            child.SetNote(note.Length, note);

            // Written as root, child, grandchild, and read back in that order.
            BinaryReader reader = Reader(StoreAll(new BasicItem[] { root, child, grandChild }, AppVersions.DataVersion));
            // The root is read with the FolderItem constructor and the other two with Restore on
            // empty StdItems, matching the kinds that were written.
            FolderItem rootBack = new FolderItem(reader, AppVersions.DataVersion);
            List<StdItem> back = new List<StdItem>();
            for (int i = 0; i < 2; i++)
            {
                StdItem item = new StdItem();
                item.Restore(reader, AppVersions.DataVersion);
                back.Add(item);
            }

            Assert.AreEqual("Root", rootBack.Name);
            Assert.AreEqual(new[] { "Child ä", "Grand child" }, back.ConvertAll(b => b.Name).ToArray());
            // Levels count depth below the root: 1 for the child and 2 for the grandchild.
            Assert.AreEqual(new[] { 1, 2 }, back.ConvertAll(b => b.Level).ToArray());
            Assert.IsTrue(back[0].Expanded && back[0].Bold);
            Assert.IsFalse(back[0].Ascending || back[0].Italic || back[1].Bold);
            Assert.AreEqual(SortType.SortPriority, back[0].SortKey);
            // Compared as ARGB integers, because Color equality also compares names and state, not
            // only the channels.
            Assert.AreEqual(child.TextColour.ToArgb(), back[0].TextColour.ToArgb());
            Assert.AreEqual(child.DueDate, back[0].DueDate);
            Assert.AreEqual(child.CreatedTime, back[0].CreatedTime);
            // A due date never set comes back as DateTime.MinValue.
            Assert.AreEqual(DateTime.MinValue, back[1].DueDate);
            Assert.AreEqual(note, back[0].GetNote());
            // The reader ends exactly at the end of the stream, so no record read too few or too
            // many bytes.
            Assert.AreEqual(reader.BaseStream.Length, reader.BaseStream.Position);

            // As a collection an item copies all its children, from any place in the array.
            object[] copy = new object[3];
            // Copying the child's single child into index 1 fills only that slot, and the other
            // slots stay null.
            child.CopyTo(copy, 1);
            Assert.AreEqual(new object[] { null, grandChild, null }, copy);
        }

        [Test]
        public void RestoreMendsOldAndBadValues()
        {
            // The first argument is the icon, 1200, as the version 610 assert shows; the name is
            // empty.
            ViewFolderItem byDate = new ViewFolderItem(1200, string.Empty);
            byDate.SortKey = SortType.SortCreatedDate;
            ViewFolderItem badSort = new ViewFolderItem(1, "x");
            badSort.SortKey = 16;
            // Both records go into one version 500 stream and are read back in order below.
            byte[] data = StoreAll(new BasicItem[] { byDate, badSort }, 500);

            BinaryReader reader = Reader(data);
            ViewFolderItem v500 = new ViewFolderItem(reader, 500);
            Assert.AreEqual(SortType.SortManual, v500.SortKey, "a version 500 file sorts by creation as manual");
            Assert.AreEqual(BasicItem.DefaultIcon, v500.Icon, "icons past 1042 are stored as the default in old versions");
            Assert.AreEqual("<Blank Name>", v500.Name);
            // The second record in the same stream is badSort, read straight after byDate.
            Assert.AreEqual(SortType.SortName, new ViewFolderItem(reader, 500).SortKey, "an unknown sort key becomes sort by name");

            // Written and read at version 610, the same item keeps its sort key and icon, unlike
            // at version 500.
            ViewFolderItem v610 = new ViewFolderItem(Reader(StoreAll(new BasicItem[] { byDate }, 610)), 610);
            Assert.AreEqual(SortType.SortCreatedDate, v610.SortKey);
            Assert.AreEqual(1200, v610.Icon);

            // A version 551 item has no time type, written or read.
            StdItem task = new StdItem(826, "Task");
            // Priority is set so that the version 551 round trip has a value to carry.
            task.Priority = 3;
            reader = Reader(StoreAll(new BasicItem[] { task }, 551));
            StdItem v551 = new StdItem();
            v551.Restore(reader, 551);
            Assert.AreEqual(3, v551.Priority);
            // The reader consumed exactly what was written, so Store and Restore agree on the
            // version 551 layout.
            Assert.AreEqual(reader.BaseStream.Length, reader.BaseStream.Position);
        }
    }
}
