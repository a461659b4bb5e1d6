// Stand-in for the Infragistics controls: Infragistics.Win.UltraWinToolbars.ToolBase and the settings
// it carries. A root tool (one in UltraToolbarsManager.Tools) holds the shared settings and keeps every
// menu item and toolbar button made for it up to date; the tools placed on toolbars and in popup menus
// are instances with the same key that only carry their InstanceProps.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public class ToolBase
    {
        static readonly KeysConverter sKeysConverter = new KeysConverter();
        readonly string mKey;
        readonly SharedProps mSharedProps;
        readonly InstanceProps mInstanceProps = new InstanceProps();
        readonly List<ToolStripItem> mItems = new List<ToolStripItem>();

        /// <summary>Set when the tool is added to a manager's Tools, that is for root tools only.</summary>
        internal UltraToolbarsManager mManager;

        internal ToolBase(string key)
        {
            mKey = key;
            mSharedProps = new SharedProps(this);
        }

        public string Key
        {
            get { return mKey; }
        }

        public SharedProps SharedProps
        {
            get { return mSharedProps; }
        }

        /// <summary>The designer's name for SharedProps: the same object.</summary>
        public SharedProps SharedPropsInternal
        {
            get { return mSharedProps; }
        }

        public InstanceProps InstanceProps
        {
            get { return mInstanceProps; }
        }

        /// <summary>Adds the item that shows this root tool: a menu item, or a toolbar button when inMenu is false.</summary>
        internal virtual void AddItems(ToolStripItemCollection items, bool inMenu)
        {
            ToolStripItem item = inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            item.Click += delegate { OnClick(); };
            Place(items, item);
        }

        internal static ToolStripDropDownItem NewDropDownItem(bool inMenu)
        {
            return inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
        }

        /// <summary>
        /// Menus are rebuilt without disposing their old items. Mono's finalizer of a dropped host would
        /// dispose the hosted control, on the finalizer thread, so hosts are kept from finalization.
        /// </summary>
        internal static void KeepControl(ToolStripControlHost host)
        {
            System.GC.SuppressFinalize(host);
        }

        /// <summary>Adds item to items and keeps it showing the shared settings from now on.</summary>
        internal void Place(ToolStripItemCollection items, ToolStripItem item)
        {
            items.Add(item);
            // Items of rebuilt menus have been taken out of their strip and are dropped here.
            mItems.RemoveAll(delegate(ToolStripItem old) { return old.Owner == null; });
            mItems.Add(item);
            Refresh(item);
        }

        internal void RefreshItems()
        {
            foreach (ToolStripItem item in mItems)
                Refresh(item);
        }

        internal virtual void Refresh(ToolStripItem item)
        {
            item.Enabled = mSharedProps.Enabled;
            item.Visible = mSharedProps.Visible;
            if (mSharedProps.ToolTipText != null)
                item.ToolTipText = mSharedProps.ToolTipText;
            if (item is ToolStripControlHost)
                return;
            item.Text = mSharedProps.Caption;
            item.Image = mSharedProps.AppearancesSmall.Appearance.GetImage(null);
            if (!(item is ToolStripMenuItem) && item.Image != null)
                item.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null && mSharedProps.Shortcut != Shortcut.None)
                menuItem.ShortcutKeyDisplayString = sKeysConverter.ConvertToString((Keys)mSharedProps.Shortcut);
        }

        /// <summary>What a click on the tool, or its shortcut, does.</summary>
        internal virtual void OnClick()
        {
        }
    }

    public class SharedProps
    {
        readonly ToolBase mTool;
        readonly ToolAppearances mAppearancesSmall = new ToolAppearances();
        string mCaption, mToolTipText;
        bool mEnabled = true, mVisible = true;
        Shortcut mShortcut;

        internal SharedProps(ToolBase tool)
        {
            mTool = tool;
        }

        /// <summary>The text shown, with an ampersand before the mnemonic letter.</summary>
        public string Caption
        {
            get { return mCaption; }
            set { mCaption = value; mTool.RefreshItems(); }
        }

        public bool Enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; mTool.RefreshItems(); }
        }

        /// <summary>Hides the tool where it is placed; a hidden popup menu still opens with ShowPopup.</summary>
        public bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; mTool.RefreshItems(); }
        }

        /// <summary>The key that clicks the tool, see UltraToolbarsManager.</summary>
        public Shortcut Shortcut
        {
            get { return mShortcut; }
            set { mShortcut = value; mTool.RefreshItems(); }
        }

        public string ToolTipText
        {
            get { return mToolTipText; }
            set { mToolTipText = value; mTool.RefreshItems(); }
        }

        /// <summary>Its Appearance.Image is the tool's image.</summary>
        public ToolAppearances AppearancesSmall
        {
            get { return mAppearancesSmall; }
        }

        public string Category { get; set; }
        public ToolDisplayStyle DisplayStyle { get; set; }
        public int Width { get; set; }
        public object Tag { get; set; }
    }

    public class ToolAppearances
    {
        public ToolAppearances()
        {
            Appearance = new Appearance();
        }

        public Appearance Appearance { get; set; }
    }

    public class InstanceProps
    {
        /// <summary>Puts a separator before this instance.</summary>
        public bool IsFirstInGroup { get; set; }

        public ToolDisplayStyle DisplayStyle { get; set; }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key)
            : base(key)
        {
        }

        internal override void OnClick()
        {
            mManager.OnToolClick(this);
        }
    }

    public class StateButtonTool : ToolBase
    {
        bool mChecked;

        /// <summary>optionSetKey names the OptionSet the button belongs to; "" for none.</summary>
        public StateButtonTool(string key, string optionSetKey)
            : base(key)
        {
            OptionSetKey = optionSetKey;
        }

        public string OptionSetKey { get; set; }
        public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }

        /// <summary>A change made here raises ToolClick, as a click does.</summary>
        public bool Checked
        {
            get { return mChecked; }
            set
            {
                if (value == mChecked)
                    return;
                InitializeChecked(value);
                mManager.OnToolClick(this);
            }
        }

        /// <summary>Sets the state without raising ToolClick; checking a button unchecks the others of its option set.</summary>
        public void InitializeChecked(bool value)
        {
            mChecked = value;
            if (value && !string.IsNullOrEmpty(OptionSetKey) && mManager != null)
            {
                foreach (ToolBase tool in mManager.Tools)
                {
                    StateButtonTool other = tool as StateButtonTool;
                    if (other != null && other != this && other.mChecked && other.OptionSetKey == OptionSetKey)
                    {
                        other.mChecked = false;
                        other.RefreshItems();
                    }
                }
            }
            RefreshItems();
        }

        /// <summary>Flips the state, except that the checked button of an option set without AllowAllUp stays checked.</summary>
        internal override void OnClick()
        {
            if (!mChecked || mManager.AllowsAllUp(OptionSetKey))
                InitializeChecked(!mChecked);
            mManager.OnToolClick(this);
        }

        internal override void Refresh(ToolStripItem item)
        {
            base.Refresh(item);
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null)
                menuItem.Checked = mChecked;
            else
                ((ToolStripButton)item).Checked = mChecked;
        }
    }

    /// <summary>A group of StateButtonTools of which one at most is checked.</summary>
    public class OptionSet
    {
        public OptionSet(string key)
        {
            Key = key;
            AllowAllUp = true;
        }

        public string Key { get; private set; }

        /// <summary>When false, clicking the checked button leaves it checked.</summary>
        public bool AllowAllUp { get; set; }
    }
}
