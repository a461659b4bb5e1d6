/*
 * Models a tree of named items, where each item keeps its children in an ArrayList inherited from
 * BasicItemCollectionBase and points back to its parent. Add and Insert set the child's Parent and
 * Level, which recurses through the child's subtree, before storing it. Add, Insert, Remove and
 * RemoveAt end with the UpdateStatus hook for subclasses. Items persist through a Store/Restore
 * pair that must keep the same field order. The parent link, the children and the random key are
 * not written, so a restored item gets a fresh key.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;

namespace TreNotes
{
	/// <summary>
	/// Sort codes are saved as Int16 in each item; Restore accepts any value from SortName (0) to
	/// SortManual (15).
	/// </summary>
	internal class SortType
	{
		public static short SortName = 0;
		public static short SortPriority = 1;
		public static short SortCategory = 2;
		public static short SortProgress = 3;
		public static short SortDueDate = 4;
		public static short SortCreatedDate = 5;
		public static short SortManual = 15;
	}

	abstract class BasicItemCollectionBase
	{
		public delegate void DataChangedHandler();

		protected ArrayList Children;
		protected bool bDirty;

        public event DataChangedHandler OnDataChanged;

		public BasicItemCollectionBase()
		{
			bDirty = false;
			this.Children = new ArrayList();
		}

		/// <summary>
		/// Reorders the children in place; ArrayList.Sort is not stable, so items the comparer
		/// treats as equal may swap.
		/// </summary>
		public void SortChildren(IComparer SortHelper)
		{
			Children.Sort(SortHelper);
		}
	}

	/// <summary>
	/// Walks a child list by index and becomes invalid once the source collection raises
	/// OnDataChanged; after that, Current and MoveNext throw until Reset is called.
	/// </summary>
	class BasicItemEnumerator : IEnumerator
	{
		private ArrayList SrcData;
		private int iIndex;
		private bool bDirty;

        public virtual object Current
		{
			get
			{
				if (iIndex == -1 || iIndex == SrcData.Count || bDirty == true)
				{
					throw new InvalidOperationException();
				}
				return SrcData[iIndex];
			}
		}

		public virtual bool MoveNext()
		{
			if (bDirty == true)
			{
				throw new InvalidOperationException();
			}
			// The increment always runs because & does not short-circuit. With two children, the
			// calls return true, true and false, moving the index to 0, 1 and 2.
			return ((iIndex < SrcData.Count) & ((++iIndex) < SrcData.Count));
		}

        public virtual void Reset()
		{
			bDirty = false;
			iIndex = -1;
		}

		private void OnDataChanged()
		{
			bDirty = true;
		}

		public BasicItemEnumerator(ArrayList Src, BasicItemCollectionBase SrcCol)
		{
			iIndex = -1;
			bDirty = false;
			this.SrcData = Src;
			SrcCol.OnDataChanged += new TreNotes.BasicItemCollectionBase.DataChangedHandler(OnDataChanged);
		}

		public BasicItemEnumerator()
		{
			iIndex = -1;
			bDirty = false;
		}
	}

	abstract class BasicItem : BasicItemCollectionBase, ICollection, IComparable
	{
		/// <summary>
		/// Bits of the Int32 flags field that Store writes and Restore reads.
		/// </summary>
		[FlagsAttribute]
		private enum ItemFlags
		{
			FlagExpanded = 0x01,
			FlagSortAsc = 0x02
		}

		public static short DefaultIcon = 826;
		public static int MaxNameLen = 128;

		protected int mKey;
		protected string mName;
		protected short mIcon;
		protected BasicItem mParent;
		protected ItemType mType;
		protected bool mExpanded;
		protected short mSortKey;
		protected bool mAscending;
		protected bool mDelMark;
		protected int mLevel;
		protected int mFileID;

        /// <summary>
        /// One shared generator supplies every item's key, which serves as its hash code and as its
        /// segment in GetFullUniquePath.
        /// </summary>
        private static System.Random KeyGen = new Random();

        public BasicItem(BinaryReader Reader, int iVersion)
		{
			Restore(Reader, iVersion);
		}

		public BasicItem(short wIcon, ItemType eType, String ItemName)
		{
			mName = ItemName;
			mIcon = wIcon;
			mParent = null;
			mType = eType;
			mSortKey = SortType.SortManual;
			mAscending = true;
			mDelMark = false;
			mLevel = 0;
            mKey = KeyGen.Next();
            // A null name becomes empty. New items start with manual sort, ascending order, level
            // 0 and no parent.
            if (ItemName == null)
            {
                mName = string.Empty;
            }
		}

		public BasicItem(short wIcon, ItemType eType)
		{
			mName = string.Empty;
			mIcon = wIcon;
			mParent = null;
			mType = eType;
			mSortKey = SortType.SortManual;
			mAscending = true;
			mDelMark = false;
			mLevel = 0;
            mKey = KeyGen.Next();
		}

        public static Color DefaultColour
        {
            get
            {
                // Opaque black: alpha 0xFF with red, green and blue all 0.
                return Color.FromArgb(unchecked((int)0xFF000000));
            }
        }

        public int FileID
        {
            get
            {
                return mFileID;
            }
            set
            {
                mFileID = value;
            }
        }

        public virtual int Count
        {
            get
            {
                return Children.Count;
            }
            private set
            {
            }
        }

        public virtual Boolean IsSynchronized
        {
            get
            {
                return false;
            }
            private set
            {
            }
        }

        public virtual Object SyncRoot
        {
            get
            {
                return this;
            }
            private set
            {
            }
        }

		public BasicItem this[int iIndex]
		{
			get
			{
				return (BasicItem) Children[iIndex];
			}
			private set
			{
			}
		}

		public ItemType Type
		{
			set
			{
				mType = value;
			}

			get
			{
				return mType;
			}
		}

		public String Name
		{
			set
			{
				if (value == null)
				{
					mName = String.Empty;
				}
				else
				{
					mName = value;
				}
			}

			get
			{
				return mName;
			}
		}

		public short Icon
		{
				set
				{
					mIcon = value;
				}

				get
				{
					return mIcon;
				}
		}

		public BasicItem Parent
		{
				set
				{
					mParent = value;
				}

				get
				{
					return mParent;
				}
		}

		public bool Expanded
		{
				set
				{
					mExpanded = value;
				}

				get
				{
					return mExpanded;
				}
		}

		public short SortKey
		{
				set
				{
					mSortKey = value;
				}

				get
				{
					return mSortKey;
				}
		}

		public bool Ascending
		{
				set
				{
					mAscending = value;
				}

				get
				{
					return mAscending;
				}
		}

		public int Level
		{
			set
			{
				IEnumerator Iter = null;
				BasicItem ChildItem = null;

				// Propagates down the subtree: setting 2 here makes the children 3 and the
				// grandchildren 4.
				mLevel = value;
				Iter = Children.GetEnumerator();
				while (Iter.MoveNext() == true)
				{
					ChildItem = (BasicItem) Iter.Current;
					ChildItem.Level = value + 1;
				}
			}

			get
			{
				return mLevel;
			}
		}

		public override int GetHashCode()
		{
			// The hash is the random key, not the name, so two items with equal names hash
			// differently.
			return mKey;
		}

		/// <summary>
		/// Copies every child into the array, the first at position iIndex.
		/// </summary>
		public virtual void CopyTo(Array Arr, int iIndex)
		{
			int i;

            i = 0;
            while (i < Children.Count)
			{
				// SetValue throws if Arr is too short or cannot hold a BasicItem.
				Arr.SetValue(Children[i], iIndex);
				iIndex++;
                i++;
			}
		}

		public bool IsDeleted()
		{
			return mDelMark;
		}

		/// <summary>
		/// Only sets the mark; the item stays among its parent's children until Remove or RemoveAt
		/// is called.
		/// </summary>
		public void Delete()
		{
			mDelMark = true;
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new BasicItemEnumerator(Children, this);
		}

		/// <summary>
		/// Orders by name with a culture-sensitive comparison. An argument that is not a BasicItem
		/// becomes null and throws NullReferenceException.
		/// </summary>
		public virtual int CompareTo(object obj)
		{
			BasicItem ACompare = obj as BasicItem;
			return mName.CompareTo(ACompare.mName);
		}

		public int Add(BasicItem AItem)
		{
			int Result;
			bDirty = true;
			AItem.Parent = this;
			// Assigning Level relevels the new child's whole subtree.
			AItem.Level = mLevel + 1;
			Result = Children.Add(AItem);
			UpdateStatus();
			return Result;
		}

		public void Insert(int iIndex, BasicItem AItem)
		{
			// Index Count is allowed and appends the item.
			if (iIndex < 0 || iIndex > Children.Count)
			{
				throw new ArgumentOutOfRangeException();
			}

			AItem.Parent = this;
			AItem.Level = mLevel + 1;
			Children.Insert(iIndex, AItem);
			UpdateStatus();
		}

		public int IndexOf(BasicItem Src)
		{
			return Children.IndexOf(Src);
		}

		public void Clear()
		{
			Children.Clear();
		}

		public void Remove(BasicItem AItem)
		{
			// The parent is cleared even when AItem is not a child; ArrayList.Remove then does
			// nothing.
			AItem.Parent = null;
			Children.Remove(AItem);
			UpdateStatus();
		}

		public void RemoveAt(int iIndex)
		{
			BasicItem Item = Children[iIndex] as BasicItem;
			Item.Parent = null;
			Children.RemoveAt(iIndex);
			UpdateStatus();
		}

		/// <summary>
		/// Joins names from the root with backslashes; for example, root "Home" with child "Work"
		/// gives "Home\Work".
		/// </summary>
		public string GetFullPath()
		{
			string strParentPath;

			if (Parent != null)
			{
				strParentPath = Parent.GetFullPath();
				return (strParentPath + "\\" + Name);
			}
			else
			{
				return Name;
			}
		}

		/// <summary>
		/// Uses the same walk with keys instead of names, so paths stay distinct when sibling names
		/// repeat, but they change after each Restore.
		/// </summary>
		public string GetFullUniquePath()
		{
			string strParentPath;

			if (Parent != null)
			{
				strParentPath = Parent.GetFullUniquePath();
				return (strParentPath + "\\" + GetHashCode());
			}
			else
			{
				return (GetHashCode().ToString());
			}
		}

		/// <summary>
		/// Reads the icon (Int16), name, level (Int32), flags (Int32) and sort key (Int16) in the
		/// order Store writes them, and always returns true.
		/// </summary>
		public bool Restore(BinaryReader Reader, int iVersion)
		{
			int iFlags;

			mKey = KeyGen.Next();
			mDelMark = false;

			mIcon = Reader.ReadInt16();
			// Icons below 800 on Standard items are replaced by DefaultIcon.
			if (mIcon < 800 && mType == ItemType.Standard)
			{
				mIcon = BasicItem.DefaultIcon;
			}
			mName = BinaryHelper.RestoreString(Reader);
			// RestoreString returns null for both a null and an empty stored name, so both become
			// this placeholder.
			if (mName == null)
			{
				mName = "<Blank Name>";
			}
			mLevel = Reader.ReadInt32();
			iFlags = Reader.ReadInt32();

			if ((iFlags & ((int)ItemFlags.FlagExpanded)) == (int)ItemFlags.FlagExpanded)
			{
				mExpanded = true;
			}
			else
			{
				mExpanded = false;
			}
			if ((iFlags & ((int)ItemFlags.FlagSortAsc)) == (int)ItemFlags.FlagSortAsc)
			{
				mAscending = true;
			}
			else
			{
				mAscending = false;
			}

			mSortKey = Reader.ReadInt16();
			// Files of version 500 treat sort code 5 as manual order.
			if (iVersion == 500 && mSortKey == SortType.SortCreatedDate)
			{
				mSortKey = SortType.SortManual;
			}
			// Codes 0 to 15 pass unchanged, including 6 to 14, which have no named SortType; any
			// other value falls back to name order.
			if (mSortKey >= SortType.SortName && mSortKey <= SortType.SortManual)
			{
			}
			else
			{
				mSortKey = SortType.SortName;
			}

			return true;
		}

		public bool Store(BinaryWriter Writer, int iVersion)
		{
			int iFlags;

			short wIconNorm = mIcon;
			// Files of version 600 or older get DefaultIcon in place of any icon above 1042.
			if (iVersion <= 600 && wIconNorm > 1042)
			{
				wIconNorm = BasicItem.DefaultIcon;
			}
			Writer.Write(wIconNorm);
			BinaryHelper.StoreString(Writer, mName);
			Writer.Write(mLevel);
			iFlags = 0;
			if (mExpanded)
			{
				iFlags = iFlags | (int)ItemFlags.FlagExpanded;
			}
			if (mAscending)
			{
				iFlags = iFlags | (int)ItemFlags.FlagSortAsc;
			}
			Writer.Write(iFlags);
			Writer.Write(mSortKey);

			return true;
		}

        /// <summary>
        /// Called after Add, Insert, Remove and RemoveAt; empty here so that subclasses can
        /// override it.
        /// </summary>
        public virtual void UpdateStatus()
        { }

		public virtual BranchStats CalculateStats()
		{
			return default(BranchStats);
		}
	}
}
