// Stand-in for the Infragistics controls: Infragistics.Win.UltraWinListView.UltraListView, a list view in details
// view whose items carry a value, sub-item values (SubItems[0] is the first sub-item column, not the main
// column), an image and a tag.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// Imitates the Infragistics list view with a WinForms ListView in details view. The main
    /// column comes first and the sub-item columns follow it. Each added row is padded with one
    /// sub-item per column, and its Appearance image is appended to the list's small image list.
    /// The style and item settings are only stored.
    /// </summary>
    public enum UltraListViewStyle { Details }

    public enum SelectionType { Default, Single }

    public enum UltraListViewAction { LastItem }

    public delegate void ItemDoubleClickEventHandler(object sender, ItemDoubleClickEventArgs e);

    public class ItemDoubleClickEventArgs : EventArgs
    {
        internal ItemDoubleClickEventArgs(UltraListViewItem item)
        {
            Item = item;
        }

        public UltraListViewItem Item { get; private set; }
    }

    public class UltraListViewSubItemColumn : ColumnHeader
    {
        public UltraListViewSubItemColumn(string key)
        {
            Name = key;
        }

        public string Key
        {
            get { return Name; }
            set { Name = value; }
        }
    }

    public class UltraListViewSubItemColumnsCollection
    {
        readonly ListView mOwner;

        internal UltraListViewSubItemColumnsCollection(ListView owner)
        {
            mOwner = owner;
        }

        /// <summary>Adds the columns after the main column.</summary>
        public void AddRange(UltraListViewSubItemColumn[] columns)
        {
            mOwner.Columns.AddRange(columns);
        }
    }

    public class UltraListViewSubItem : ListViewItem.ListViewSubItem
    {
        /// <summary>The value as set; the cell shows its text.</summary>
        public object Value
        {
            get { return Tag; }
            set
            {
                Tag = value;
                Text = Convert.ToString(value);
            }
        }
    }

    public class UltraListViewSubItemsCollection
    {
        readonly ListViewItem mItem;

        internal UltraListViewSubItemsCollection(ListViewItem item)
        {
            mItem = item;
        }

        /// <summary>The sub-item of sub-item column index; there are sub-items once the item is in a list.</summary>
        public UltraListViewSubItem this[int index]
        {
            get { return (UltraListViewSubItem)mItem.SubItems[index + 1]; }
        }
    }

    public class UltraListViewItem : ListViewItem
    {
        readonly Appearance mAppearance = new Appearance();
        readonly UltraListViewSubItemsCollection mSubItems;
        object mValue;

        public UltraListViewItem()
        {
            mSubItems = new UltraListViewSubItemsCollection(this);
            mAppearance.Changed += delegate { ShowImage(); };
        }

        /// <summary>The value of the main column; the row shows its text.</summary>
        public object Value
        {
            get { return mValue; }
            set
            {
                mValue = value;
                Text = Convert.ToString(value);
            }
        }

        public Appearance Appearance
        {
            get { return mAppearance; }
        }

        public new UltraListViewSubItemsCollection SubItems
        {
            get { return mSubItems; }
        }

        /// <summary>The list the item is in.</summary>
        public UltraListView Control
        {
            get { return (UltraListView)ListView; }
        }

        /// <summary>Makes it the list's focused item.</summary>
        public void Activate()
        {
            Focused = true;
        }

        /// <summary>Puts Appearance.Image into the list's image list and shows it.</summary>
        internal void ShowImage()
        {
            if (ListView == null)
                return;
            Image image = mAppearance.GetImage(null);
            if (image == null)
            {
                ImageIndex = -1;
                return;
            }
            ListView.SmallImageList.Images.Add(image);
            ImageIndex = ListView.SmallImageList.Images.Count - 1;
        }
    }

    public class UltraListViewItemsCollection
    {
        readonly ListView mOwner;

        internal UltraListViewItemsCollection(ListView owner)
        {
            mOwner = owner;
        }

        /// <summary>Adds the row with one sub-item for each sub-item column.</summary>
        public void Add(UltraListViewItem item)
        {
            ListViewItem row = item;
            while (row.SubItems.Count < mOwner.Columns.Count)
                row.SubItems.Add(new UltraListViewSubItem());
            mOwner.Items.Add(item);
            item.ShowImage();
        }

        public void Clear()
        {
            mOwner.Items.Clear();
            mOwner.SmallImageList.Images.Clear();
        }
    }

    public class UltraListViewItemSettings
    {
        /// <summary>
        /// AllowEdit and SelectionType are only stored here and change nothing, whereas in
        /// Infragistics they govern editing and selection of the items.
        /// </summary>
        public DefaultableBoolean AllowEdit { get; set; }
        public SelectionType SelectionType { get; set; }
    }

    public class UltraListViewDetailsSettings
    {
        readonly ListView mOwner;

        internal UltraListViewDetailsSettings(ListView owner)
        {
            mOwner = owner;
        }

        /// <summary>
        /// Only stored; the headers keep the ListView's own look.
        /// </summary>
        public HeaderStyle ColumnHeaderStyle { get; set; }

        public bool FullRowSelect
        {
            get { return mOwner.FullRowSelect; }
            set { mOwner.FullRowSelect = value; }
        }
    }

    /// <summary>Single selection, no label editing; the first column is MainColumn.</summary>
    public class UltraListView : ListView, ISupportInitialize
    {
        readonly ColumnHeader mMainColumn = new ColumnHeader();
        readonly UltraListViewItemsCollection mItems;
        readonly UltraListViewSubItemColumnsCollection mSubItemColumns;
        readonly UltraListViewItemSettings mItemSettings = new UltraListViewItemSettings();
        readonly UltraListViewDetailsSettings mViewSettingsDetails;

        public UltraListView()
        {
            base.View = System.Windows.Forms.View.Details;
            MultiSelect = false;
            HideSelection = false;
            SmallImageList = new ImageList();
            SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
            Columns.Add(mMainColumn);
            mItems = new UltraListViewItemsCollection(this);
            mSubItemColumns = new UltraListViewSubItemColumnsCollection(this);
            mViewSettingsDetails = new UltraListViewDetailsSettings(this);
        }

        /// <summary>Raised when a row is double-clicked.</summary>
        public event ItemDoubleClickEventHandler ItemDoubleClick;

        public new UltraListViewItemsCollection Items
        {
            get { return mItems; }
        }

        public ColumnHeader MainColumn
        {
            get { return mMainColumn; }
        }

        public UltraListViewSubItemColumnsCollection SubItemColumns
        {
            get { return mSubItemColumns; }
        }

        public UltraListViewItemSettings ItemSettings
        {
            get { return mItemSettings; }
        }

        public UltraListViewDetailsSettings ViewSettingsDetails
        {
            get { return mViewSettingsDetails; }
        }

        /// <summary>
        /// Only stored; the list stays in details view, unlike the Infragistics control, which
        /// switches to the chosen view.
        /// </summary>
        public new UltraListViewStyle View { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>LastItem (the one action) focuses the last row and scrolls it into view.</summary>
        public void PerformAction(UltraListViewAction action, bool shift, bool control)
        {
            // This stub ignores the action argument and the shift and control flags and always
            // goes to the last row, whereas the Infragistics control performs the action it is
            // given.
            if (base.Items.Count == 0)
                return;
            ListViewItem last = base.Items[base.Items.Count - 1];
            last.Focused = true;
            last.EnsureVisible();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            Point point = PointToClient(MousePosition);
            UltraListViewItem item = GetItemAt(point.X, point.Y) as UltraListViewItem;
            if (item != null && ItemDoubleClick != null)
                ItemDoubleClick(this, new ItemDoubleClickEventArgs(item));
        }
    }
}
