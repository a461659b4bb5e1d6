/*
 * Collects attribute values for outline items and applies only the ones that were actually
 * assigned. Each property setter stores its value and sets the bit in Flags whose index is the
 * matching Attr constant. SetAttributes then copies just the flagged values onto an item, so
 * attributes never assigned leave the item's own values untouched. ApplyBranch walks a parent's
 * children, going deeper only when Recursive is true, while ApplyItems covers a flat list. Flags
 * are never cleared, so one instance keeps applying every attribute ever set on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace TreNotes
{
    class ApplyAttr
    {

        //	make sure your Attr_X values cover all bits defined in the BitArray constructor (below)
        public static int AttrPriority = 0;
        public static int AttrCategory = 1;
        public static int AttrIcon = 2;
        public static int AttrColour = 3;
        public static int AttrProgress = 4;
        public static int AttrStatusType = 5;		//	Bullet, Numbered etc.
        public static int AttrShowIcon = 6;
        public static int AttrItalic = 7;
        public static int AttrAuto = 8;
        public static int AttrDueDate = 9;
        public static int AttrBold = 10;

        // item attributes
        private short mPriority;
        private Color mColour;
        private short mIcon;
        private StatusDisplayType mStatusType;
        private bool mShowIcon;
        private bool mItalic;
        private bool mBold;
        private short mProgress;			//		0 to 100 %
        private bool mAutoStatus;
        private string mCategory;
        private DateTime mDueDate;

        //	when applying attributes, should we recurse
        //	down to items at lower levels?
        private bool mRecursive;

        //	keep track of what we're setting
        private BitArray Flags;

        //	--------------------------------------------------------------------------------------
        //	constructor
        //	--------------------------------------------------------------------------------------
        public ApplyAttr()
        {
            // Only indexes 0 to 10 are in use; all bits start false, so a fresh instance changes
            // nothing when applied.
            Flags = new BitArray(32);
        }

        //	--------------------------------------------------------------------------------------
        //	properties
        //	--------------------------------------------------------------------------------------
        public bool Bold
        {
            get
            {
                return mBold;
            }
            set
            {
                mBold = value;
                // The flag is set whatever the value, so Bold = false still marks bold for
                // applying and turns bold off on every target item.
                Flags[AttrBold] = true;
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
                Flags[AttrDueDate] = true;
            }
        }
        public short Priority
        {
            get
            {
                return mPriority;
            }
            set
            {
                mPriority = value;
                Flags[AttrPriority] = true;
            }
        }
        public Color TextColour
        {
            get
            {
                return mColour;
            }
            set
            {
                mColour = value;
                // The TextColour property pairs with AttrColour, not with a name matching the
                // property.
                Flags[AttrColour] = true;
            }
        }
        public short Icon
        {
            get
            {
                return mIcon;
            }
            set
            {
                mIcon = value;
                Flags[AttrIcon] = true;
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
                Flags[AttrStatusType] = true;
            }
        }
        public bool ShowIcon
        {
            get
            {
                return mShowIcon;
            }
            set
            {
                mShowIcon = value;
                Flags[AttrShowIcon] = true;
            }
        }
        public bool Italic
        {
            get
            {
                return mItalic;
            }
            set
            {
                mItalic = value;
                Flags[AttrItalic] = true;
            }
        }
        public short Progress
        {
            get
            {
                return mProgress;
            }
            set
            {
                mProgress = value;
                // No range check is made here; whatever short is assigned is copied to items as
                // is.
                Flags[AttrProgress] = true;
            }
        }
        public bool AutoStatus
        {
            get
            {
                return mAutoStatus;
            }
            set
            {
                mAutoStatus = value;
                Flags[AttrAuto] = true;
            }
        }
        public bool Recursive
        {
            get
            {
                return mRecursive;
            }
            set
            {
                // Recursive sets no flag: it only steers how far ApplyBranch descends and is never
                // copied onto items.
                mRecursive = value;
            }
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
                // Assigning null still sets the flag, so null is then copied to each item's
                // Category.
                Flags[AttrCategory] = true;
            }
        }

        // ---------------------------------------------------
        // ApplyBranch
        // apply attributes to all items below the given parent
        // ---------------------------------------------------
        public void ApplyBranch(BasicItem Parent)
        {
            StdItem item;
            //	loop for each entry in the outline
            item = null;
            // The parent's enumerator yields its direct children; each is cast to StdItem, so a
            // child of another type throws InvalidCastException.
            System.Collections.IEnumerator ie = Parent.GetEnumerator();

	        while (ie.MoveNext())
	        {
                item = (StdItem)ie.Current;		//	get the current item

                //	apply attributes to item
                SetAttributes(item);

		        //	go to the child collection
		        if (mRecursive) 
                {
				        // The child becomes the new parent, so recursion depth matches the depth
				        // of the branch; with Recursive false only direct children change.
				        ApplyBranch(item);
		        }

	        }
        }

        // ---------------------------------------------------
        // ApplyItems
        // apply attributes to all items in list
        // ---------------------------------------------------
        public void ApplyItems(List<StdItem> Items)
        {
            // ApplyItems never descends into children, whatever Recursive holds.
            StdItem item = null;
            // A null list throws NullReferenceException here; a null entry fails later in
            // SetAttributes once any flag is set.
            List<StdItem>.Enumerator ie = Items.GetEnumerator();
            while (ie.MoveNext())
            {
                item = ie.Current;		//	get the current item

                // apply attributes
                SetAttributes(item);
            }
        }

        // -----------------------------------------------------------
        // SetAttributes
        //	sets the attributes of the specified item
        // -----------------------------------------------------------
        protected void SetAttributes(StdItem AItem)
        {
            // Each line tests one bit and assigns only if it is set; for example, after setting
            // just Priority = 2 and Italic = true, only Priority and Italic change on the item.
            if (Flags[AttrPriority]) AItem.Priority = mPriority;
            if (Flags[AttrCategory]) AItem.Category = mCategory;
            if (Flags[AttrColour]) AItem.TextColour = mColour;
            if (Flags[AttrIcon]) AItem.Icon = mIcon;
            if (Flags[AttrStatusType]) AItem.StatusType = mStatusType;
            if (Flags[AttrShowIcon]) AItem.ShowIcon = mShowIcon;
            if (Flags[AttrItalic]) AItem.Italic = mItalic;
            if (Flags[AttrBold]) AItem.Bold = mBold;
            if (Flags[AttrProgress]) AItem.Progress = mProgress;
            if (Flags[AttrAuto]) AItem.AutoStatus = mAutoStatus;
            if (Flags[AttrDueDate]) AItem.DueDate = mDueDate;
        }
    }
}
