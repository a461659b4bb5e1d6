using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace TreNotes
{
    /// <summary>
    /// The .tnx document: the item tree with its notes and links, the per-file view settings, the
    /// category list and the password hash.
    /// File layout (UTF-16 strings as BinaryHelper writes them): Int32 version, Int16 note type,
    /// Int32 password hash length + hash bytes, Int16 view, Int16 other sort, Int32 view flags,
    /// Int32 category count + strings, Int32 item count, the root record, then every item in
    /// pre-order, each followed by Int32 link count + link records. The tree is rebuilt from the
    /// stored levels. An item link is stored as "!" + the target's place in that order (its FileID).
    /// </summary>
    class DataFile
    {
        public enum LoadResult
        {
            Success,
            Failed,
            VersionNotSupported,
            Version5NotSupported,
            NoteConversionRequired,
            FileNotFound,
            AuthenticationFailed
        }

        public delegate void CheckPasswordEventHandler(object sender, CheckPasswordEventArgs e);
        public delegate void ModifiedEventHandler(object sender, EventArgs e);
        public delegate void ExternalChangeEventHandler(object sender, ExternalChangeEventArgs e);
        public delegate void PromptPasswordEventHandler(object sender, PromptPasswordEventArgs e);

        public event CheckPasswordEventHandler CheckPassword;
        public event ModifiedEventHandler ModifiedChanged;
        public event ExternalChangeEventHandler ExternalChanged;

        /// <summary>
        /// Every version is saved with the same stored hash, so saving never needs the clear-text
        /// password and nothing is ever asked.
        /// </summary>
        public event PromptPasswordEventHandler PromptPassword { add { } remove { } }

        private string mFileName;
        private BasicItem mRoot;
        private NoteTypes mNoteType;
        private bool mModified;
        private int mOriginalVersion = AppVersions.DataVersion;
        private SortedSet<string> mCategories = new SortedSet<string>();
        // Last write time of the file when it was loaded or saved; MinValue when not yet known.
        private DateTime mWriteTime = DateTime.MinValue;

        public DataFile(string FileName)
        {
            mFileName = FileName;
        }

        public DataFile(NoteTypes NoteType)
        {
            mNoteType = NoteType;
            mRoot = new FolderItem(new AppRes().GetString("Untitled"));
        }

        /// <summary>
        /// Keeps Root itself, so items added to it afterwards are saved too.
        /// </summary>
        public DataFile(string FileName, BasicItem Root, NoteTypes NoteType)
        {
            mFileName = FileName;
            mRoot = Root;
            mNoteType = NoteType;
        }

        public string FileName
        {
            get { return mFileName; }
            set
            {
                mFileName = value;
                mWriteTime = DateTime.MinValue;
            }
        }

        public BasicItem Root { get { return mRoot; } }
        public NoteTypes NoteType { get { return mNoteType; } }
        public int OriginalVersion { get { return mOriginalVersion; } }
        public int SaveVersion { get; set; } = AppVersions.DataVersion;
        public bool ReadOnly { get; set; }
        public byte[] Password { get; set; }
        public BasicItem CurSel { get; set; }
        public ViewType View { get; set; }
        public short OtherSort { get; set; }
        public bool OtherSortAsc { get; set; } = true;
        public bool HideCompleted { get; set; }
        public bool HideNoStatus { get; set; }
        public bool HideCheckBox { get; set; }
        public bool HideProgressBar { get; set; }
        public bool ShowDueDate { get; set; }
        public bool ShowPriority { get; set; }
        public bool ShowStat { get; set; }
        public bool ReadOnlyNotes { get; set; }

        public bool Modified
        {
            get { return mModified; }
            set
            {
                if (mModified == value)
                    return;
                mModified = value;
                if (ModifiedChanged != null)
                    ModifiedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// With a password stored, CheckPassword is raised and a handler that does not pass it
        /// fails the load; with no handler the load goes on.
        /// </summary>
        public LoadResult Load()
        {
            if (!File.Exists(mFileName))
                return LoadResult.FileNotFound;
            try
            {
                FileStream TheFile;
                try
                {
                    TheFile = new FileStream(mFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                }
                catch (UnauthorizedAccessException)
                {
                    TheFile = new FileStream(mFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    ReadOnly = true;
                }
                using (BinaryReader Reader = new BinaryReader(TheFile, new UnicodeEncoding()))
                {
                    int iVersion = Reader.ReadInt32();
                    if (iVersion > AppVersions.DataVersion)
                        return LoadResult.VersionNotSupported;
                    if (iVersion < 500)
                        return LoadResult.Version5NotSupported;
                    mOriginalVersion = iVersion;
                    mNoteType = (NoteTypes)Reader.ReadInt16();
                    int iPwdLen = Reader.ReadInt32();
                    if (iPwdLen > 0)
                    {
                        Password = Reader.ReadBytes(iPwdLen);
                        CheckPasswordEventArgs Check = new CheckPasswordEventArgs(false, Password);
                        if (CheckPassword != null)
                        {
                            CheckPassword(this, Check);
                            if (!Check.CheckPassed)
                                return LoadResult.AuthenticationFailed;
                        }
                    }
                    View = (ViewType)Reader.ReadInt16();
                    OtherSort = Reader.ReadInt16();
                    int iFlags = Reader.ReadInt32();
                    OtherSortAsc = (iFlags & 0x01) != 0;
                    HideCompleted = (iFlags & 0x02) != 0;
                    HideNoStatus = (iFlags & 0x04) != 0;
                    HideCheckBox = (iFlags & 0x08) != 0;
                    HideProgressBar = (iFlags & 0x10) != 0;
                    ShowDueDate = (iFlags & 0x20) != 0;
                    ShowPriority = (iFlags & 0x40) != 0;
                    ShowStat = (iFlags & 0x80) != 0;
                    ReadOnlyNotes = (iFlags & 0x100) != 0;
                    for (int i = Reader.ReadInt32(); i > 0; i--)
                        AddCategory(BinaryHelper.RestoreString(Reader));

                    int iCount = Reader.ReadInt32();
                    mRoot = new FolderItem(Reader, iVersion);
                    // Parents[n] is the last item read at level n, the parent of the next level n + 1.
                    List<BasicItem> Parents = new List<BasicItem>();
                    Parents.Add(mRoot);
                    List<LinkItem> ItemLinks = new List<LinkItem>();
                    List<StdItem> LinkOwners = new List<StdItem>();
                    for (int i = 0; i < iCount; i++)
                    {
                        StdItem Item = new StdItem();
                        Item.Restore(Reader, iVersion);
                        int iLevel = Item.Level;
                        Parents[iLevel - 1].Add(Item);
                        Parents.RemoveRange(iLevel, Parents.Count - iLevel);
                        Parents.Add(Item);
                        AddCategory(Item.Category);
                        for (int j = Reader.ReadInt32(); j > 0; j--)
                        {
                            LinkItem Link = new LinkItem();
                            Link.Restore(Reader, iVersion);
                            Item.AddLink(Link);
                            if (Link.Type == LinkItem.LinkTypes.Item)
                            {
                                ItemLinks.Add(Link);
                                LinkOwners.Add(Item);
                            }
                        }
                    }

                    List<BasicItem> Items = NumberItems();
                    for (int i = 0; i < ItemLinks.Count; i++)
                    {
                        int iTarget;
                        if (int.TryParse(ItemLinks[i].Link.Substring(1), out iTarget) && iTarget >= 0 && iTarget < Items.Count)
                            ItemLinks[i].ItemLink = Items[iTarget];
                        else
                            LinkOwners[i].RemoveLink(ItemLinks[i]);
                    }
                }
                mWriteTime = File.GetLastWriteTimeUtc(mFileName);
                return LoadResult.Success;
            }
            catch (Exception)
            {
                return LoadResult.Failed;
            }
        }

        /// <summary>
        /// Writes FileName in SaveVersion. If the file changed on disk since it was loaded or saved,
        /// ExternalChanged decides: Overwrite goes on, SaveAs goes on under the new name, Reload and
        /// Cancel write nothing. Reports its own write errors; false when nothing was written.
        /// </summary>
        public bool Save()
        {
            if (mFileName == null || ReadOnly)
                return false;
            if (mWriteTime != DateTime.MinValue && File.Exists(mFileName) && File.GetLastWriteTimeUtc(mFileName) != mWriteTime)
            {
                ExternalChangeEventArgs Change = new ExternalChangeEventArgs(FileChangeActions.Overwrite, mFileName);
                if (ExternalChanged != null)
                    ExternalChanged(this, Change);
                if (Change.Action == FileChangeActions.SaveAs)
                    FileName = Change.NewName;
                else if (Change.Action != FileChangeActions.Overwrite)
                    return false;
            }

            List<BasicItem> Items = NumberItems();
            MemoryStream Buffer = new MemoryStream();
            BinaryWriter Writer = new BinaryWriter(Buffer, new UnicodeEncoding());
            Writer.Write(SaveVersion);
            Writer.Write((short)mNoteType);
            Writer.Write(Password == null ? 0 : Password.Length);
            if (Password != null)
                Writer.Write(Password);
            Writer.Write((short)View);
            Writer.Write(OtherSort);
            Writer.Write((OtherSortAsc ? 0x01 : 0) | (HideCompleted ? 0x02 : 0) | (HideNoStatus ? 0x04 : 0) |
                (HideCheckBox ? 0x08 : 0) | (HideProgressBar ? 0x10 : 0) | (ShowDueDate ? 0x20 : 0) |
                (ShowPriority ? 0x40 : 0) | (ShowStat ? 0x80 : 0) | (ReadOnlyNotes ? 0x100 : 0));
            Writer.Write(mCategories.Count);
            foreach (string Category in mCategories)
                BinaryHelper.StoreString(Writer, Category);
            Writer.Write(Items.Count - 1);
            mRoot.Store(Writer, SaveVersion);
            for (int i = 1; i < Items.Count; i++)
            {
                StdItem Item = (StdItem)Items[i];
                Item.Store(Writer, SaveVersion);
                // Item links whose target is no longer in the tree are dropped.
                List<LinkItem> Links = new List<LinkItem>();
                IEnumerator Iter = Item.GetLinkEnumerator();
                while (Iter.MoveNext())
                {
                    LinkItem Link = (LinkItem)Iter.Current;
                    if (Link.Type != LinkItem.LinkTypes.Item)
                        Links.Add(Link);
                    else if (Link.ItemLink != null && Link.ItemLink.FileID < Items.Count && Items[Link.ItemLink.FileID] == Link.ItemLink)
                    {
                        LinkItem Ref = Link.Clone();
                        Ref.Link = "!" + Link.ItemLink.FileID;
                        Links.Add(Ref);
                    }
                }
                Writer.Write(Links.Count);
                foreach (LinkItem Link in Links)
                    Link.Store(Writer, SaveVersion);
            }

            try
            {
                File.WriteAllBytes(mFileName, Buffer.ToArray());
                mWriteTime = File.GetLastWriteTimeUtc(mFileName);
            }
            catch (Exception Ex) when (Ex is IOException || Ex is UnauthorizedAccessException)
            {
                MessageBox.Show(Ex.Message, Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            Modified = false;
            return true;
        }

        public bool Save(int Version)
        {
            SaveVersion = Version;
            return Save();
        }

        /// <summary>
        /// Empty names and names already in the list are ignored.
        /// </summary>
        public void AddCategory(string Category)
        {
            if (!string.IsNullOrEmpty(Category))
                mCategories.Add(Category);
        }

        /// <summary>
        /// The categories in sorted order.
        /// </summary>
        public IEnumerator GetCategoryEnumerator()
        {
            return mCategories.GetEnumerator();
        }

        /// <summary>
        /// Level 0 adds NewItem as a sibling of Selected (as a child when Selected is the root),
        /// level 1 as a child. Returns the parent.
        /// </summary>
        public BasicItem AddItem(int iLevel, BasicItem Selected, StdItem NewItem)
        {
            BasicItem Parent = (iLevel == 0 && Selected.Parent != null) ? Selected.Parent : Selected;
            RefreshCreationDates(NewItem, GetKeys());
            if (Parent == Selected)
                Parent.Add(NewItem);
            else
                Parent.Insert(Parent.IndexOf(Selected) + 1, NewItem);
            SortChildren(Parent);
            AddCategory(NewItem.Category);
            Modified = true;
            return Parent;
        }

        public void UpdateItem(StdItem Item)
        {
            if (Item.Parent != null)
                SortChildren(Item.Parent);
            AddCategory(Item.Category);
            Modified = true;
        }

        /// <summary>
        /// The creation time of every item in the file; it serves as the item's unique key.
        /// </summary>
        public Hashtable GetKeys()
        {
            Hashtable Keys = new Hashtable();
            foreach (BasicItem Item in ListItems(mRoot))
                if (Item is StdItem)
                    Keys[((StdItem)Item).CreatedTime] = null;
            return Keys;
        }

        /// <summary>
        /// Moves each creation time under Root on by 100 ms until it is not among Keys, then adds it.
        /// </summary>
        public void RefreshCreationDates(BasicItem Root, Hashtable Keys)
        {
            foreach (BasicItem Entry in ListItems(Root))
            {
                StdItem Item = Entry as StdItem;
                if (Item == null)
                    continue;
                while (Keys.ContainsKey(Item.CreatedTime))
                    Item.CreatedTime = Item.CreatedTime.AddMilliseconds(100);
                Keys.Add(Item.CreatedTime, null);
            }
        }

        /// <summary>
        /// The hash code (tree node key) of the item with this FileID, or -1, which no key matches.
        /// </summary>
        public int GetHashCodeFromFileID(BasicItem Root, int FileID)
        {
            foreach (BasicItem Item in ListItems(Root))
                if (Item.FileID == FileID)
                    return Item.GetHashCode();
            return -1;
        }

        public MemoryStream ConvertNoteForEdit(byte[] Note)
        {
            return ConvertNoteForEdit(mNoteType, Note);
        }

        public byte[] ConvertNoteForSave(MemoryStream NoteStream)
        {
            return ConvertNoteForSave(mNoteType, NoteStream);
        }

        /// <summary>
        /// Plain notes are stored as UTF-16 text and rich notes as RTF; ink notes need the ink
        /// component, which is not available, so they give null. Mono's RichTextBox.LoadFile reads
        /// every stream type but PlainText as RTF, UnicodePlainText too, so a plain note is handed
        /// to the editor as RTF of its text, less the line break Mono's SaveFile puts after the
        /// last line.
        /// </summary>
        public static MemoryStream ConvertNoteForEdit(NoteTypes NoteType, byte[] Note)
        {
            if (NoteType != NoteTypes.PlainText)
                return NoteType == NoteTypes.RichInk ? null : new MemoryStream(Note);
            string Text = Encoding.Unicode.GetString(Note);
            StringBuilder Rtf = new StringBuilder(@"{\rtf1\ansi ");
            foreach (char c in Text.EndsWith("\n") ? Text.Remove(Text.Length - 1) : Text)
            {
                if (c == '\\' || c == '{' || c == '}')
                    Rtf.Append('\\').Append(c);
                else if (c == '\n' || c == '\t')
                    Rtf.Append((c == '\n') ? @"\par " : @"\tab ");
                else if (c > 127)
                    Rtf.Append(@"\u").Append((short)c).Append('?');
                else if (c != '\r')
                    Rtf.Append(c);
            }
            return new MemoryStream(Encoding.ASCII.GetBytes(Rtf.Append('}').ToString()));
        }

        /// <summary>
        /// Takes the bytes of the editor's stream, which may already be closed.
        /// </summary>
        public static byte[] ConvertNoteForSave(NoteTypes NoteType, MemoryStream NoteStream)
        {
            if (NoteType == NoteTypes.RichInk)
                throw new NotSupportedException();
            return NoteStream.ToArray();
        }

        /// <summary>
        /// Converts every note under Root from one note type to another; a note that cannot be read
        /// is dropped.
        /// </summary>
        public static void ConvertBranchNotes(RtfConverter Conv, NoteTypes From, NoteTypes To, BasicItem Root)
        {
            foreach (BasicItem Entry in ListItems(Root))
            {
                StdItem Item = Entry as StdItem;
                if (Item == null || Item.GetNoteSize() == 0)
                    continue;
                MemoryStream Edit = ConvertNoteForEdit(From, Item.GetNote());
                byte[] Note = (Edit == null) ? null : ConvertNoteForSave(To, Conv.ConvertStream(Edit,
                    From == NoteTypes.PlainText ? RichTextBoxStreamType.UnicodePlainText : RichTextBoxStreamType.RichText,
                    To == NoteTypes.PlainText ? RichTextBoxStreamType.UnicodePlainText : RichTextBoxStreamType.RichText));
                Item.SetNote(Note == null ? 0 : Note.Length, Note);
            }
        }

        /// <summary>
        /// Null for an empty password (no password), otherwise the SHA-256 of its UTF-16 text.
        /// </summary>
        public static byte[] GetPasswordHash(string Pwd)
        {
            if (string.IsNullOrEmpty(Pwd))
                return null;
            using (SHA256 Sha = SHA256.Create())
                return Sha.ComputeHash(Encoding.Unicode.GetBytes(Pwd));
        }

        /// <summary>
        /// Byte-wise equality; null and empty count as the same.
        /// </summary>
        public static bool ComparePasswordHash(byte[] Left, byte[] Right)
        {
            return (Left ?? new byte[0]).SequenceEqual(Right ?? new byte[0]);
        }

        /// <summary>
        /// Rich Ink notes need a device ink component that this program does not have.
        /// </summary>
        public static bool IsInkCtrlAvailable()
        {
            return false;
        }

        public static void CreateInkCtrl(IntPtr hInst, IntPtr hWnd)
        {
        }

        public static void DestroyInkCtrl()
        {
        }

        private static void SortChildren(BasicItem Parent)
        {
            if (Parent.SortKey != SortType.SortManual)
                Parent.SortChildren(new ItemComparer(Parent.SortKey, Parent.Ascending));
        }

        /// <summary>
        /// Sets each item's FileID to its place in the pre-order list of the tree, as Save writes
        /// and Load reads them.
        /// </summary>
        private List<BasicItem> NumberItems()
        {
            List<BasicItem> Items = ListItems(mRoot);
            for (int i = 0; i < Items.Count; i++)
                Items[i].FileID = i;
            return Items;
        }

        private static List<BasicItem> ListItems(BasicItem Item, List<BasicItem> Items = null)
        {
            if (Items == null)
                Items = new List<BasicItem>();
            Items.Add(Item);
            for (int i = 0; i < Item.Count; i++)
                ListItems(Item[i], Items);
            return Items;
        }
    }
}
