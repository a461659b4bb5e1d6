/*
 * Holds the data of a standard note item and a folder item, and moves it between objects, an XML
 * element and a versioned binary stream. StdItem is built empty, from an XML node or from a binary
 * reader, and Restore refills an existing one from the same binary layout. The two Store overloads
 * write the matching XML and binary forms, so each reader and its writer must keep the same field
 * order and version checks. Progress changes flow upward through UpdateStatus, which averages the
 * children when auto-status is on and then asks the parent to do the same. ItemComparer orders
 * items, or tree nodes tagged with them, by one of six keys with creation time as tiebreak, and
 * CalculateStats on either class counts items by progress.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Globalization;

namespace TreNotes
{
  /// <summary>
  /// A note item with display flags, scheduling dates, progress, links and an optional ink note;
  /// its three loaders (XML constructor, binary constructor, Restore) and two Store overloads must
  /// agree on what each field means and in what order it appears.
  /// </summary>
  [DefaultMember("Item")]
  class StdItem : BasicItem, ICloneable, IComparable
  {
    protected string mCategory;
    /// <summary>
    /// Free text, cut to 7 characters when loaded from XML; mTimeType says how it is measured.
    /// </summary>
    protected string mTaskTime;
    /// <summary>
    /// The binary loaders reset any value outside 0 to Globals.TimeTypeCount - 1 to 0.
    /// </summary>
    protected short mTimeType;
    protected Color mColour;
    protected DateTime mCreatedTime;
    /// <summary>
    /// DateTime.MinValue means no due date; both Store overloads test for it and write an empty
    /// element or a zero time.
    /// </summary>
    protected DateTime mDueDate;
    protected DateTime mCompleted;
    protected System.Collections.Generic.List<LinkItem> mLinks;
    /// <summary>
    /// The binary loaders keep this in 0 to 100; CalculateStats counts 0 as not started and 100 as
    /// done.
    /// </summary>
    protected short mProgress;
    protected StatusDisplayType mStatusType;
    protected short mPriority;
    protected bool mShowIcon;
    protected bool mAutoStatus;
    protected bool mItalic;
    protected bool mBold;
    /// <summary>
    /// Byte count of mInkNote, with 0 meaning no note; GetNoteCopy and the binary Store test this
    /// count rather than the array.
    /// </summary>
    protected int mNoteSize;
    protected byte[] mInkNote;
    /// <summary>
    /// The seconds field works as a flag: 1 means set and 0 means not set, as ReminderSet reads and
    /// writes it; MinValue means no reminder was stored.
    /// </summary>
    protected DateTime mReminderTime;

    /// <summary>
    /// Bit masks for the four booleans packed into one Int32 in the binary form; for example, flags
    /// 0x13 restore ShowIcon, AutoStatus and Bold as true and Italic as false.
    /// </summary>
    private static int FlagShowIcon = 0x01;
    private static int FlagAutoStatus = 0x02;
    private static int FlagItalic = 0x04;
    private static int FlagBold = 0x10;

    /// <summary>
    /// Loads an item from an XML element in the form Store(XmlTextWriter) writes; iVersion is not
    /// read. Apart from Icon, each attribute and child element used here is dereferenced without a
    /// null check, so each must be present.
    /// </summary>
    public StdItem(XmlNode ANode, int iVersion, Int16 iIcon, int iMaxIcons) :
      base(iIcon, ItemType.Standard)
    {
      LinkItem NewLink;
      XmlNode CurNode;
      string SValue, LinkValue;
      IEnumerator LinkEnumerator;
      string SStatusType;

      XmlAttribute xAttrib = null;
      int iIconId;
      SValue = null;
      LinkValue = null;
      SStatusType = null;
      NewLink = null;
      LinkEnumerator = null;
      CurNode = null;

      // Starts at the default so that an empty COLOUR element leaves it unchanged.
      mColour = DefaultColour;
      // Only the exact lowercase text "true" gives true, which matches the ToLower output of
      // Store.
      ShowIcon = (string.CompareOrdinal(ANode.Attributes["ShowIcon"].Value, "true") == 0);
      Expanded = (string.CompareOrdinal(ANode.Attributes["Expanded"].Value, "true") == 0);
      Italic = (string.CompareOrdinal(ANode.Attributes["Italic"].Value, "true") == 0);
      AutoStatus = (string.CompareOrdinal(ANode.Attributes["AutoStatus"].Value, "true") == 0);
      Bold = (string.CompareOrdinal(ANode.Attributes["Bold"].Value, "true") == 0);

      // An Icon attribute outside 801 to iMaxIcons + 801 falls back to iIcon; with iMaxIcons 20,
      // 815 is kept while 830 or 700 become iIcon. Without the attribute, iIcon is used as well.
      iIconId = iIcon;
      xAttrib = ANode.Attributes["Icon"];
      if (xAttrib != null)
      {
        iIconId = Convert.ToInt32(xAttrib.Value);
        if ((iIconId < 801) ||
            (iIconId > (iMaxIcons + 801)))
        {
          iIconId = iIcon;
        }
      }
      Icon = (Int16)iIconId;

      // Names longer than MaxNameLen are cut to that length.
      SValue = ANode["NAME"].InnerText;
      if (SValue.Length > MaxNameLen)
        Name = SValue.Substring(0, MaxNameLen);
      else
        Name = SValue;

      // An empty TASKTIME leaves both the task time and TimeType unset; otherwise the text is cut
      // to 7 characters, so "12345678" becomes "1234567", and the Type attribute must then exist.
      SValue = ANode["TASKTIME"].InnerText;
      if ((SValue != null) && (SValue.Length > 0))
      {
        if (SValue.Length > 7)
          SValue = SValue.Substring(0, 7);
        TaskTime = SValue;
        TimeType = Convert.ToInt16(ANode["TASKTIME"].Attributes["Type"].Value); 
      }

      // A non-empty value is the signed ARGB integer that Store writes with ToArgb.
      SValue = ANode["COLOUR"].InnerText;
      if (SValue.Length > 0)
      {
        mColour = Color.FromArgb(Convert.ToInt32(SValue));
      }

      Priority = Convert.ToInt16(ANode["PRIORITY"].InnerText);
      Category = ANode["CATEGORY"].InnerText;
      // The text is matched against the enum names that Store writes with ToString; any other text
      // leaves StatusType as it was.
      SStatusType = ANode["STATUSTYPE"].InnerText;
      if (string.CompareOrdinal(SStatusType, "None") == 0)
        StatusType = StatusDisplayType.None;
      if (string.CompareOrdinal(SStatusType, "ProgressBar") == 0)
        StatusType = StatusDisplayType.ProgressBar;
      if (string.CompareOrdinal(SStatusType, "CheckBox") == 0)
        StatusType = StatusDisplayType.CheckBox;
      // Assigned through the property, so UpdateStatus runs and the value can reach the parent
      // chain.
      Progress = Convert.ToInt16(ANode["PROGRESS"].InnerText);

      // Both an empty element and "1900-01-01" mean no due date and leave DueDate untouched; any
      // other text must be exactly yyyy-MM-dd, or ParseExact throws.
      SValue = ANode["DUEDATE"].InnerText;
      if ((SValue != null) && (SValue.Length > 0) &&
          (string.CompareOrdinal(SValue, "1900-01-01") != 0))
      {
        DueDate = DateTime.ParseExact(SValue, "yyyy'-'MM'-'dd", DateTimeFormatInfo.InvariantInfo);
      }

      // The reminder keeps its seconds, which say whether it is set.
      SValue = ANode["REMINDER"].InnerText;
      // Empty text leaves mReminderTime at its default; otherwise the whole timestamp, seconds
      // included, must match the format exactly.
      if (SValue.Length > 0)
        mReminderTime = DateTime.ParseExact(SValue, "yyyy'-'MM'-'dd'T'HH':'mm':'ss", DateTimeFormatInfo.InvariantInfo);

      mLinks = new System.Collections.Generic.List<LinkItem>();

      // Load link information 
      LinkEnumerator = ANode["LINKS"].ChildNodes.GetEnumerator();
      // Only Phone, File, URL, Email and Item links are loaded; other types are skipped. Phone
      // links gain the "ph:" prefix that Store strips with Substring(3). An Item link holds "!"
      // and its target's name until XmlImport joins it to the item of that name.
      while (LinkEnumerator.MoveNext())
      {
        CurNode = (XmlNode)LinkEnumerator.Current;

        NewLink = new LinkItem();
        if (CurNode.Attributes["Name"] != null)
          NewLink.Name = CurNode.Attributes["Name"].Value;
        // Each type test is separate; a Type attribute that matches none of them leaves NewLink
        // unadded, and a missing Type attribute throws.
        if (string.CompareOrdinal(CurNode.Attributes["Type"].Value, "Phone") == 0)
        {
          NewLink.Link = "ph:";
          NewLink.Link += CurNode.InnerText;
          mLinks.Add(NewLink);
        }
        if (string.CompareOrdinal(CurNode.Attributes["Type"].Value, "File") == 0)
        {
          NewLink.Link = CurNode.InnerText;
          mLinks.Add(NewLink);
        }
        if (string.CompareOrdinal(CurNode.Attributes["Type"].Value, "URL") == 0)
        {
          NewLink.Link = CurNode.InnerText;
          mLinks.Add(NewLink);
        }
        if (string.CompareOrdinal(CurNode.Attributes["Type"].Value, "Email") == 0)
        {
          NewLink.Link = CurNode.InnerText;
          // The prefix is added only when "mailto:" appears nowhere in the text, so a stored
          // "mailto:x" stays as it is and is not doubled.
          if (NewLink.Link.IndexOf("mailto:") == -1)
            NewLink.Link = "mailto:" + CurNode.InnerText;
          mLinks.Add(NewLink);
        }
        if (string.CompareOrdinal(CurNode.Attributes["Type"].Value, "Item") == 0)
        {
          NewLink.Link = "!" + CurNode.InnerText;
          NewLink.Type = LinkItem.LinkTypes.Item;
          mLinks.Add(NewLink);
        }
      }

      // Creation time is the CREATED element that Store writes, or load time when it is empty.
      DateTime MyTime = DateTime.Now;
      SValue = ANode["CREATED"].InnerText;
      if (SValue.Length > 0)
        MyTime = DateTime.ParseExact(SValue, "yyyy'-'MM'-'dd'T'HH':'mm':'ss", DateTimeFormatInfo.InvariantInfo);
      CreatedTime = MyTime;
    }


    /// <summary>
    /// Reads the layout that Store(BinaryWriter) writes after the base fields, in the same order
    /// and with the same version thresholds; Restore repeats this sequence on an existing object.
    /// Fields gated by version keep their defaults for older streams: a version 551 stream has a
    /// reminder but no time type and no completed time.
    /// </summary>
    public StdItem(BinaryReader Reader, int iVersion) : base(Reader, iVersion)
    {
      mType = ItemType.Standard;
      // Nothing read here fills the link list, so it starts empty.
      mLinks = new System.Collections.Generic.List<LinkItem>();

      mTaskTime = BinaryHelper.RestoreString(Reader);

      if (iVersion >= 552) // TaskTimeType
      {
        mTimeType = Reader.ReadInt16();
        if ((mTimeType < 0) || (mTimeType >= Globals.TimeTypeCount))
          mTimeType = 0;
      }

      // Streams up to version 600 hold a short index into StdColours.StdColourValues instead of an
      // ARGB value; -1 and 0 both map to one fixed colour rather than to a table entry.
      if (iVersion <= 600)
      {
        short wColourIndex = Reader.ReadInt16();
        if (wColourIndex == -1)
          wColourIndex = 0;

        if (wColourIndex == 0)
          mColour = Color.FromArgb(unchecked((int)0xff000000));
        else
          mColour = Color.FromArgb((StdColours.StdColourValues[wColourIndex]));
      }
      else
      {
        mColour = Color.FromArgb(Reader.ReadInt32());
      }

      mCreatedTime = BinaryHelper.ReadSystemTime(Reader);

      mProgress = Reader.ReadInt16();
      // Out-of-range progress, such as 150 or -1, is read as 0.
      if ((mProgress < 0) || (mProgress > 100))
        mProgress = 0;

      // Codes 0, 1 and 2 map to None, CheckBox and ProgressBar; any other code is read as
      // CheckBox.
      short wStatusType = Reader.ReadInt16();
      switch (wStatusType)
      {
        case 0:
          StatusType = StatusDisplayType.None;
          break;
        case 1:
          StatusType = StatusDisplayType.CheckBox;
          break;
        case 2:
          StatusType = StatusDisplayType.ProgressBar;
          break;
        default:
          StatusType = StatusDisplayType.CheckBox;
          break;
      }

      // Each bit is tested against the masks above, and any other bits are ignored.
      int iFlags;
      iFlags = Reader.ReadInt32();

      if ((iFlags & FlagShowIcon) == FlagShowIcon)
        mShowIcon = true;
      else
        mShowIcon = false;

      if ((iFlags & FlagAutoStatus) == FlagAutoStatus)
        mAutoStatus = true;
      else
        mAutoStatus = false;

      if ((iFlags & FlagItalic) == FlagItalic)
        mItalic = true;
      else
        mItalic = false;

      if ((iFlags & FlagBold) == FlagBold)
        mBold = true;
      else
        mBold = false;

      mCategory = BinaryHelper.RestoreString(Reader);

      mPriority = Reader.ReadInt16();
      // Priorities outside 1 to MaxPriority reset to 10, the same default the other
      // constructors use.
      if ((mPriority < 1) || (mPriority > Globals.MaxPriority))
        mPriority = 10;

      mDueDate = BinaryHelper.ReadSystemTime(Reader);

      if (iVersion >= 551) // Reminders
      {
        mReminderTime = BinaryHelper.ReadSystemTime(Reader);
      }

      if (iVersion >= 610) // Completed
      {
        mCompleted = BinaryHelper.ReadSystemTime(Reader);
      }

      mNoteSize = Reader.ReadInt32();
      // Bytes are read only for a positive size, and the size must equal the number of bytes that
      // follow or the stream position after the note is off.
      if (mNoteSize > 0)
        mInkNote = Reader.ReadBytes(mNoteSize);
    }

    /// <summary>
    /// Creates a new item with these defaults: no due, completed or reminder time, a checkbox
    /// status, priority 10, icon shown, the default colour, and creation time set to now.
    /// </summary>
    public StdItem(Int16 wIcon, string ItemName) :
    base(wIcon, ItemType.Standard, ItemName)
    {
      mCreatedTime = DateTime.Now;
      mDueDate = DateTime.MinValue;
      mCompleted = DateTime.MinValue;
      mStatusType = StatusDisplayType.CheckBox;
      mPriority = 10;
      mShowIcon = true;
      mReminderTime = DateTime.MinValue;
      mLinks = new System.Collections.Generic.List<LinkItem>();
      mColour = DefaultColour;
    }

    /// <summary>
    /// Same defaults as the named constructor, but with the default icon and no name argument.
    /// </summary>
    public StdItem() :
      base(DefaultIcon, ItemType.Standard)
    {
      mCreatedTime = DateTime.Now;
      mDueDate = DateTime.MinValue;
      mCompleted = DateTime.MinValue;
      mStatusType = StatusDisplayType.CheckBox;
      mPriority = 10;
      mShowIcon = true;
      mReminderTime = DateTime.MinValue;
      mLinks = new System.Collections.Generic.List<LinkItem>();
      mColour = DefaultColour;
    }

    /// <summary>
    /// Builds the copy with the named constructor and then copies fields over it; any field not
    /// listed, such as mCreatedTime, keeps the constructor's value, so the copy's creation time is
    /// the moment Clone ran. SetNote gives the copy its own note array, and the link list is new
    /// but holds the same LinkItem entries.
    /// </summary>
    public virtual object Clone()
    {
      StdItem NewItem = null;
      NewItem = new StdItem(mIcon, mName);
      NewItem.mSortKey = mSortKey;
      NewItem.mAscending = mAscending;
      NewItem.mExpanded = mExpanded;
      NewItem.mTaskTime = mTaskTime;
      NewItem.mTimeType = mTimeType;
      NewItem.mColour = mColour;
      NewItem.mProgress = mProgress;
      NewItem.mStatusType = mStatusType;
      NewItem.mShowIcon = mShowIcon;
      NewItem.mAutoStatus = mAutoStatus;
      NewItem.mItalic = mItalic;
      NewItem.mBold = mBold;
      NewItem.mCategory = mCategory;
      NewItem.mPriority = mPriority;
      NewItem.mDueDate = mDueDate;
      NewItem.mReminderTime = mReminderTime;
      NewItem.SetNote(mNoteSize, mInkNote);
      NewItem.mLinks.Clear();
      NewItem.mLinks.AddRange(mLinks);

      return NewItem;
    }

    public bool Bold
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return mBold;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        mBold = value;
      }
    }

    /// <summary>
    /// Reads and writes the set flag kept in the reminder's seconds; the setter keeps year through
    /// minute and puts 1 or 0 in the seconds, so 14:30:00 becomes 14:30:01 when set to true.
    /// </summary>
    public bool ReminderSet
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return mReminderTime.Second == 1;
      }

      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        int iValue;
        if (value == true)
          iValue = 1;
        else
          iValue = 0;
        mReminderTime = new DateTime(mReminderTime.Year, mReminderTime.Month, mReminderTime.Day, mReminderTime.Hour, mReminderTime.Minute, iValue);
      }
    }

    /// <summary>
    /// Falls back to the due date when no reminder was stored (MinValue); the private setter does
    /// nothing.
    /// </summary>
    public DateTime ReminderTime
    {
      get
      {
        DateTime Ret;
        if (mReminderTime > DateTime.MinValue)
          Ret = mReminderTime;
        else
          Ret = mDueDate;
        return Ret;
      }

      private set
      { }
    }

    /// <summary>
    /// The date parts come from ADate and the hour and minute from ATime; the seconds become 1, so
    /// the reminder reads as set.
    /// </summary>
    public void SetReminderTime(DateTime ADate, DateTime ATime)
    {
      mReminderTime = new DateTime(ADate.Year, ADate.Month, ADate.Day, ATime.Hour, ATime.Minute, 1);
    }

    public string Category
    {
      get
      {
        return mCategory;
      }
      set
      {
        mCategory = value;
      }
    }

    /// <summary>
    /// Setting progress calls UpdateStatus, which replaces the new value with the children's
    /// average when AutoStatus is on and children exist.
    /// </summary>
    public Int16 Progress
    {
      get
      {
        return mProgress;
      }
      set
      {
        mProgress = value;
        UpdateStatus();
      }
    }

    public Color TextColour
    {
      get
      {
        Color Ret = mColour;
        return (Ret);
      }
      set
      {
        mColour = value;
      }
    }

    public Int16 Priority
    {
      get
      {
        return mPriority;
      }
      set
      {
        mPriority = value;
      }
    }

    public bool Italic
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return mItalic;
      }

      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        mItalic = value;
      }
    }

    public bool ShowIcon
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return mShowIcon;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        mShowIcon = value;
      }
    }

    public bool AutoStatus
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return mAutoStatus;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        mAutoStatus = value;
      }
    }

    public DateTime DueDate
    {
      get
      {
        return mDueDate;
      }
      set
      {
        mDueDate = value;
      }
    }

    public string TaskTime
    {
      get
      {
        return mTaskTime;
      }
      set
      {
        mTaskTime = value;
      }
    }

    public short TimeType
    {
      get
      {
        return mTimeType;
      }
      set
      {
        mTimeType = value;
      }
    }

    public DateTime CreatedTime
    {
      get
      {
        return mCreatedTime;
      }
      set
      {
        mCreatedTime = value;
      }
    }

    public StatusDisplayType StatusType
    {
      get
      {
        return mStatusType;
      }
      set
      {
        mStatusType = value;
      }
    }

    public void AddLink(LinkItem ALink)
    {
      mLinks.Add(ALink);
    }

    public void RemoveLink(LinkItem ALink)
    {
      mLinks.Remove(ALink);
    }

    public void ClearLinks()
    {
      mLinks.Clear();
    }

    /// <summary>
    /// Enumerates the live list, so adding or removing links during enumeration makes the next
    /// MoveNext throw.
    /// </summary>
    public IEnumerator GetLinkEnumerator()
    {
      return mLinks.GetEnumerator();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool HasLinks()
    {
      return mLinks.Count > 0;
    }

    public int GetLinkCount()
    {
      return mLinks.Count;
    }

    /// <summary>
    /// The index must lie in 0 to GetLinkCount() - 1, or List indexing throws.
    /// </summary>
    public LinkItem GetLink(int iIndex)
    {
      return mLinks[iIndex];
    }

    public void SetLink(int iIndex, LinkItem ALink)
    {
      mLinks[iIndex] = ALink;
    }

    /// <summary>
    /// With AutoStatus on and at least one child, progress becomes the integer average of the
    /// children's Progress: 100, 50 and 0 give 50, and 33 and 34 give 33. Every child is cast to
    /// StdItem. The parent then recalculates the same way, so one change climbs to the root.
    /// </summary>
    public override void UpdateStatus()
    {
      int Tally;
      IEnumerator ItemEnum = null;
      StdItem NextItem = null;

      if (mAutoStatus == true)
      {
        if (Children.Count > 0)
        {
          ItemEnum = Children.GetEnumerator();
          Tally = 0;
          while (ItemEnum.MoveNext())
          {
            NextItem = (StdItem)ItemEnum.Current;
            Tally += NextItem.Progress;
          }
          mProgress = (short)(Tally / Children.Count);
        }
      }

      // The parent call runs even when AutoStatus is off here, so ancestors that have AutoStatus
      // on still refresh.
      if (mParent != null)
        mParent.UpdateStatus();

    }

    public int GetNoteSize()
    {
      return mNoteSize;
    }

    /// <summary>
    /// Returns the stored array itself, so changes made to it change the item's note.
    /// </summary>
    public byte[] GetNote()
    {
      return mInkNote;
    }

    /// <summary>
    /// Returns null when the size is zero; otherwise returns a new array with the full length of
    /// mInkNote.
    /// </summary>
    public byte[] GetNoteCopy()
    {
      byte[] Ret;
      if (mNoteSize == 0)
      {
        Ret = null;
        return Ret;
      }

      Ret = new byte[mInkNote.Length];
      Array.Copy(mInkNote, Ret, Ret.Length);
      return Ret;
    }

    /// <summary>
    /// Always returns true. A size of zero clears the note and ignores NoteParm; otherwise iNewSize
    /// is stored as the size and the clone keeps the whole length of NoteParm.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool SetNote(int iNewSize, byte[] NoteParm)
    {
      bool Ret;

      mInkNote = null;
      mNoteSize = 0;
      if (iNewSize == 0)
      {
        Ret = true;
        return Ret;
      }

      mNoteSize = iNewSize;
      mInkNote = (byte[])NoteParm.Clone();
      Ret = true;

      return Ret;
    }

    /// <summary>
    /// Refills this object after base.Restore in the same order as the binary constructor and
    /// returns true; any links held before are dropped when the list is replaced.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool Restore(BinaryReader Reader, int iVersion)
    {
      base.Restore(Reader, iVersion);

      mType = ItemType.Standard;
      mLinks = new System.Collections.Generic.List<LinkItem>();

      mTaskTime = BinaryHelper.RestoreString(Reader);

      if (iVersion >= 552) // TaskTimeType
      {
        mTimeType = Reader.ReadInt16();
        if ((mTimeType < 0) || (mTimeType >= Globals.TimeTypeCount))
          mTimeType = 0;
      }

      if (iVersion <= 600)
      {
        short wColourIndex = Reader.ReadInt16();
        if (wColourIndex == -1)
          wColourIndex = 0;

        if (wColourIndex == 0)
          mColour = Color.FromArgb(unchecked((int)0xff000000));
        else
          mColour = Color.FromArgb((StdColours.StdColourValues[wColourIndex]));
      }
      else
      {
        mColour = Color.FromArgb(Reader.ReadInt32());
      }

      mCreatedTime = BinaryHelper.ReadSystemTime(Reader);

      mProgress = Reader.ReadInt16();
      if ((mProgress < 0) || (mProgress > 100))
        mProgress = 0;

      short wStatusType = Reader.ReadInt16();
      switch (wStatusType)
      {
        case 0:
          StatusType = StatusDisplayType.None;
          break;
        case 1:
          StatusType = StatusDisplayType.CheckBox;
          break;
        case 2:
          StatusType = StatusDisplayType.ProgressBar;
          break;
        default:
          StatusType = StatusDisplayType.CheckBox;
          break;
      }

      int iFlags;
      iFlags = Reader.ReadInt32();

      if ((iFlags & FlagShowIcon) == FlagShowIcon)
        mShowIcon = true;
      else
        mShowIcon = false;

      if ((iFlags & FlagAutoStatus) == FlagAutoStatus)
        mAutoStatus = true;
      else
        mAutoStatus = false;

      if ((iFlags & FlagItalic) == FlagItalic)
        mItalic = true;
      else
        mItalic = false;

      if ((iFlags & FlagBold) == FlagBold)
        mBold = true;
      else
        mBold = false;

      mCategory = BinaryHelper.RestoreString(Reader);

      mPriority = Reader.ReadInt16();
      if ((mPriority < 1) || (mPriority > Globals.MaxPriority))
        mPriority = 10;

      mDueDate = BinaryHelper.ReadSystemTime(Reader);

      if (iVersion >= 551) // Reminders
      {
        mReminderTime = BinaryHelper.ReadSystemTime(Reader);
      }

      if (iVersion >= 610) // Completed
      {
        mCompleted = BinaryHelper.ReadSystemTime(Reader);
      }

      mNoteSize = Reader.ReadInt32();
      if (mNoteSize > 0)
        mInkNote = Reader.ReadBytes(mNoteSize);

      return true;
    }

    /// <summary>
    /// Writes the attributes and child elements of an XML element the caller has already opened,
    /// with the names the XML constructor reads back; iVersion is not used.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool Store(XmlTextWriter Doc, int iVersion)
    {
      LinkItem ALink;
      StdItem LinkedItem;
      IEnumerator LinkEnumerator;
      ALink = null;
      LinkedItem = null;
      LinkEnumerator = null;

      // Booleans are lowercased to "true" or "false", the only form the XML constructor accepts as
      // true.
      Doc.WriteAttributeString("Sort", mSortKey.ToString());
      Doc.WriteAttributeString("SortAsc", mAscending.ToString().ToLower());
      Doc.WriteAttributeString("Expanded", mExpanded.ToString().ToLower());
      Doc.WriteAttributeString("ShowIcon", mShowIcon.ToString().ToLower());
      Doc.WriteAttributeString("Italic", mItalic.ToString().ToLower());
      Doc.WriteAttributeString("AutoStatus", mAutoStatus.ToString().ToLower());
      Doc.WriteAttributeString("Icon", mIcon.ToString());
      Doc.WriteAttributeString("Bold", mBold.ToString().ToLower());

      Doc.WriteElementString("NAME", mName);

      // An empty or null task time writes an empty TASKTIME with no Type attribute, which the
      // loader treats as unset.
      if ((mTaskTime != null) && (mTaskTime.Length > 0))
      {
        Doc.WriteStartElement("TASKTIME");

        Doc.WriteAttributeString("Type", mTimeType.ToString());
        Doc.WriteString(mTaskTime);
        Doc.WriteEndElement();
      }
      else
      {
        Doc.WriteElementString("TASKTIME", null);
      }

      // The default colour is written as an empty element, so the loader keeps its own default.
      if (mColour == DefaultColour)
        Doc.WriteElementString("COLOUR", null);
      else
      {
        Doc.WriteElementString("COLOUR", mColour.ToArgb().ToString());
      }

      if (mDueDate != DateTime.MinValue)
        Doc.WriteElementString("DUEDATE", mDueDate.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo));
      else
        Doc.WriteElementString("DUEDATE", null);

      // Seconds are written so the set flag survives a save and reload.
      if (mReminderTime != DateTime.MinValue)
        Doc.WriteElementString("REMINDER", mReminderTime.ToString("yyyy-MM-dd'T'HH:mm:ss", DateTimeFormatInfo.InvariantInfo));
      else
        Doc.WriteElementString("REMINDER", null);

      Doc.WriteElementString("PROGRESS", mProgress.ToString());

      Doc.WriteElementString("STATUSTYPE", mStatusType.ToString());

      Doc.WriteElementString("PRIORITY", mPriority.ToString());

      Doc.WriteElementString("CATEGORY", mCategory);
      // Always written, so a reloaded item keeps its creation time rather than taking the load
      // time.
      Doc.WriteElementString("CREATED", mCreatedTime.ToString("yyyy-MM-dd'T'HH:mm:ss", DateTimeFormatInfo.InvariantInfo));

      // Write out any link information
      if (HasLinks() == true)
      {
        Doc.WriteStartElement("LINKS");
        LinkEnumerator = GetLinkEnumerator();
        while (LinkEnumerator.MoveNext())
        {
          ALink = (LinkItem)LinkEnumerator.Current;
          // Item links are written as the target's name only, with no Name attribute, and are left
          // out when the target reports IsDeleted.
          if (ALink.ItemLink != null)
          {
            LinkedItem = (StdItem)ALink.ItemLink;
            if (LinkedItem.IsDeleted() == false)
            {
              Doc.WriteStartElement("LINK");
              Doc.WriteAttributeString("Type", "Item");
              Doc.WriteString(LinkedItem.Name);
              Doc.WriteEndElement();
            }
            continue;
          }
          // Only File, Email, URL and Phone add a Type and text; any other type writes a LINK with
          // just its Name attribute.
          Doc.WriteStartElement("LINK");
          Doc.WriteAttributeString("Name", ALink.Name);
          switch (ALink.Type)
          {
            case LinkItem.LinkTypes.File:
              Doc.WriteAttributeString("Type", "File");
              Doc.WriteString(ALink.Link);
              break;
            case LinkItem.LinkTypes.Email:
              Doc.WriteAttributeString("Type", "Email");
              Doc.WriteString(ALink.Link);
              break;
            case LinkItem.LinkTypes.URL:
              Doc.WriteAttributeString("Type", "URL");
              Doc.WriteString(ALink.Link);
              break;
            case LinkItem.LinkTypes.Phone:
              Doc.WriteAttributeString("Type", "Phone");
              // Drops the first three characters, which are the "ph:" prefix the loader adds.
              Doc.WriteString(ALink.Link.Substring(3));
              break;
          }
          Doc.WriteEndElement();
        }
        Doc.WriteEndElement();
      }
      else
        Doc.WriteElementString("LINKS", null);

      return true;
    }

    /// <summary>
    /// Writes the layout that the binary constructor and Restore read, after the base fields, and
    /// returns false only when the base store fails. Each versioned field uses the same threshold
    /// as the readers, so data written for version N reads back correctly only with that same N.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool Store(BinaryWriter Writer, int iVersion)
    {
      if (base.Store(Writer, iVersion) == false)
        return false;

      BinaryHelper.StoreString(Writer, mTaskTime);
      if (iVersion >= 552) // TaskTimeType
        Writer.Write(mTimeType);

      if (iVersion <= 600)
      {
        // At version 600 and below, a colour not found in the standard table (index -1) is written
        // as index 0, which the reader maps back to its fixed colour, so a custom colour is not
        // kept.
        short wColourIndex = (short)StdColours.GetColourIndex(mColour.ToArgb());
        if (wColourIndex == (-1))
          wColourIndex = 0;
        Writer.Write(wColourIndex);
      }
      else
        Writer.Write(mColour.ToArgb());

      BinaryHelper.WriteSystemTime(Writer, mCreatedTime);

      Writer.Write(mProgress);
      Writer.Write((Int16)mStatusType);

      // Packs the four booleans into one Int32 with the masks above; ShowIcon and Bold alone give
      // 0x11.
      int iFlags = 0;
      if (mShowIcon == true)
        iFlags |= FlagShowIcon;
      if (mAutoStatus == true)
        iFlags |= FlagAutoStatus;
      if (mItalic == true)
        iFlags |= FlagItalic;
      if (mBold == true)
        iFlags |= FlagBold;

      Writer.Write(iFlags);

      BinaryHelper.StoreString(Writer, mCategory);

      Writer.Write(mPriority);

      // MinValue dates go through WriteZeroSystemTime instead of WriteSystemTime.
      if (mDueDate == DateTime.MinValue)
        BinaryHelper.WriteZeroSystemTime(Writer);
      else
        BinaryHelper.WriteSystemTime(Writer, mDueDate);

      if (iVersion >= 551) // Reminders
      {
        if (mReminderTime == DateTime.MinValue)
          BinaryHelper.WriteZeroSystemTime(Writer);
        else
          BinaryHelper.WriteSystemTime(Writer, mReminderTime);
      }

      if (iVersion >= 610) // Complete Time
      {
        if (mCompleted == DateTime.MinValue)
          BinaryHelper.WriteZeroSystemTime(Writer);
        else
          BinaryHelper.WriteSystemTime(Writer, mCompleted);
      }

      // The size comes before the bytes so the reader knows how many to read; with size 0, no
      // bytes follow.
      Writer.Write(mNoteSize);
      if (mNoteSize > 0)
        Writer.Write(mInkNote);

      return true;
    }

    /// <summary>
    /// Counts each item the base enumerator yields by its Progress: 0 is not started, 100 is done
    /// and any other value is in progress, so progress values 0, 40, 100 and 100 give 1, 1 and 2.
    /// Each item is cast to StdItem.
    /// </summary>
    public override BranchStats CalculateStats()
    {
      IEnumerator BranchEnum = null;
      int nValue;
      StdItem NextItem = null;
      BranchStats Ret;

      Ret = new BranchStats();

      BranchEnum = GetEnumerator();
      while (BranchEnum.MoveNext())
      {
        NextItem = (StdItem)BranchEnum.Current;
        nValue = NextItem.Progress;
        switch (nValue)
        {
          case 0:
            Ret.CountNotStarted++;
            break;
          case 100:
            Ret.CountDone++;
            break;
          default:
            Ret.CountInProgress++;
            break;
        }   // of switch
      }    // of while

      return Ret;
    }
  }

  /// <summary>
  /// Orders items or tree nodes by a sort style number and a direction flag, both fixed at
  /// construction.
  /// </summary>
  class ItemComparer : IComparer
  {
    private int iSort;
    private bool bAsc;

    public ItemComparer(int SortStyle, [MarshalAs(UnmanagedType.U1)] bool bAscending)
    {
      iSort = SortStyle;
      bAsc = bAscending;
    }

    public virtual int Compare(object x, object y)
    {
      int Ret;
      StdItem ItemY;
      StdItem ItemX;
      string CategoryX;
      string CategoryY;
      Ret = 0;

      // When x is a tree node, y is treated as a node too and the StdItems in their Tags are
      // compared; otherwise both are cast to StdItem directly.
      if (x.GetType() == typeof(Infragistics.Win.UltraWinTree.UltraTreeNode))
      {
        // Each case compares ItemX against ItemY, so the result keeps the x-versus-y sign that
        // IComparer expects.
        ItemX = (StdItem)((Infragistics.Win.UltraWinTree.UltraTreeNode)x).Tag;
        ItemY = (StdItem)((Infragistics.Win.UltraWinTree.UltraTreeNode)y).Tag;
      }
      else
      {
        ItemX = (StdItem)x;
        ItemY = (StdItem)y;
      }

      switch (iSort)
      {
        case 0: // Alpha by Name
          {
            // String.CompareTo compares by the current culture.
            Ret = ItemX.Name.CompareTo(ItemY.Name);
            break;
          }

        case 1: // Priority
          {
            if (ItemX.Priority < ItemY.Priority)
              Ret = -1;
            else if (ItemX.Priority > ItemY.Priority)
              Ret = 1;
            break;
          }

        case 2: // Category
          {
            // Null categories compare as empty strings, so they sort together with empty ones.
            CategoryX = ItemX.Category;
            CategoryY = ItemY.Category;
            if (CategoryX == null)
              CategoryX = string.Empty;
            if (CategoryY == null)
              CategoryY = string.Empty;
            Ret = CategoryX.CompareTo(CategoryY);
            break;
          }

        case 3: // Progress
          {
            if (ItemX.Progress < ItemY.Progress)
              Ret = -1;
            else if (ItemX.Progress > ItemY.Progress)
              Ret = 1;
            break;
          }

        case 4: // Due Date
          {
            // Items without a due date hold MinValue, so they sort before dated items in ascending
            // order.
            Ret = DateTime.Compare(ItemX.DueDate, ItemY.DueDate);
            break;
          }

        case 5: // Created Date
          {
            Ret = DateTime.Compare(ItemX.CreatedTime, ItemY.CreatedTime);
            break;
          }
      }

      // Equal keys, and any style number outside 0 to 5, fall back to creation time, so ties sort
      // oldest first in ascending order.
      if (Ret == 0)
        Ret = DateTime.Compare(ItemX.CreatedTime, ItemY.CreatedTime);

      // Descending order negates the whole result, tiebreak included.
      if (bAsc == false)
        Ret = -Ret;

      return Ret;

    }
  }

  /// <summary>
  /// A folder in the item tree; it adds no fields of its own and counts its branch's progress.
  /// </summary>
  [DefaultMember("Item")]
  class FolderItem : BasicItem, IComparable
  {
    public FolderItem(BinaryReader Reader, int iVersion) : base(Reader, iVersion)
    {
    }

    public FolderItem(Int16 wIcon, string ItemName) :
      base(wIcon, ItemType.ItemFolder, ItemName)
    {
    }

    /// <summary>
    /// Uses icon 0.
    /// </summary>
    public FolderItem(string ItemName) :
      base(0, ItemType.ItemFolder, ItemName)
    {
    }

    /// <summary>
    /// Counts the same way as StdItem.CalculateStats; every item the base enumerator yields must be
    /// a StdItem, or the cast throws.
    /// </summary>
    public override BranchStats CalculateStats()
    {
      IEnumerator BranchEnum = null;
      int nValue;
      StdItem NextItem = null;
      BranchStats Ret;

      Ret = new BranchStats();

      BranchEnum = GetEnumerator();
      while (BranchEnum.MoveNext())
      {
        NextItem = (StdItem)BranchEnum.Current;
        nValue = NextItem.Progress;
        switch (nValue)
        {
          case 0:
            Ret.CountNotStarted++;
            break;
          case 100:
            Ret.CountDone++;
            break;
          default:
            Ret.CountInProgress++;
            break;
        }   // of switch
      }    // of while

      return Ret;
    }
  }
}
