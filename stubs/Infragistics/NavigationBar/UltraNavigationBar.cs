// Stand-in for the Infragistics controls: Infragistics.Win.Misc.UltraNavigationBar, a breadcrumb
// bar over a tree of locations whose children are asked for when first needed.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc
{
    /// <summary>Shows the path from the root to the selected location, one button per location.
    /// A button selects its location; its arrow lists the child locations to select. A click on
    /// the empty part of the bar enters edit mode: the path of keys can be typed, Enter goes there
    /// and Escape or leaving the box gives up.</summary>
    public class UltraNavigationBar : ToolStrip, ISupportInitialize
    {
        readonly UltraNavigationBarLocation mRoot;
        readonly UltraNavigationBarEventManager mEventManager = new UltraNavigationBarEventManager();
        readonly UltraNavigationBarPreviousLocationsSettings mPreviousLocationsSettings = new UltraNavigationBarPreviousLocationsSettings();
        UltraNavigationBarLocation mSelected;

        public UltraNavigationBar()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            mRoot = new UltraNavigationBarLocation(this, null);
            mSelected = mRoot;
            ShowPath();
        }

        /// <summary>Raised when a location is selected, unless AfterSelect is disabled.</summary>
        public event SelectedLocationChangedHandler SelectedLocationChanged;

        /// <summary>Raised the first time the child locations of a location are needed, and again
        /// after its ResetLocations.</summary>
        public event InitializeLocationsHandler InitializeLocations;

        public event EnteringEditModeHandler EnteringEditMode;

        public UltraNavigationBarLocation RootLocation
        {
            get { return mRoot; }
        }

        public UltraNavigationBarEventManager EventManager
        {
            get { return mEventManager; }
        }

        /// <summary>The bar has no list of previous locations; the settings are kept only.</summary>
        public UltraNavigationBarPreviousLocationsSettings PreviousLocationsSettings
        {
            get { return mPreviousLocationsSettings; }
        }

        public Size ImageSize
        {
            get { return ImageScalingSize; }
            set { ImageScalingSize = value; }
        }

        public int NonAutoSizeHeight { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Selects the location at path, the '\'-separated keys from the root's down,
        /// and raises SelectedLocationChanged. False, with nothing changed, when a key is not
        /// found.</summary>
        public bool NavigateTo(string path, bool ignoreCase)
        {
            return NavigateTo(path, ignoreCase, true);
        }

        /// <summary>As NavigateTo(path, ignoreCase); raiseEvents false selects without raising
        /// SelectedLocationChanged.</summary>
        public bool NavigateTo(string path, bool ignoreCase, bool raiseEvents)
        {
            string[] keys = path.Split('\\');
            UltraNavigationBarLocation location = string.Compare(mRoot.Key, keys[0], ignoreCase) == 0 ? mRoot : null;
            for (int i = 1; i < keys.Length && location != null; i++)
                location = location.Locations.Find(keys[i], ignoreCase);
            if (location == null)
                return false;
            SelectLocation(location, raiseEvents);
            return true;
        }

        internal void OnInitializeLocations(UltraNavigationBarLocation parent)
        {
            if (InitializeLocations != null)
                InitializeLocations(this, new InitializeLocationsEventArgs(parent));
        }

        /// <summary>Shows a location's new text or image when it is on the path.</summary>
        internal void OnLocationChanged(UltraNavigationBarLocation location)
        {
            for (UltraNavigationBarLocation shown = mSelected; shown != null; shown = shown.Parent)
                if (shown == location)
                {
                    ShowPath();
                    return;
                }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && GetItemAt(e.Location) == null)
                BeginEdit();
        }

        void SelectLocation(UltraNavigationBarLocation location, bool raiseEvents)
        {
            mSelected = location;
            ShowPath();
            if (raiseEvents && mEventManager.IsEnabled(UltraNavigationBarEventIds.AfterSelect) && SelectedLocationChanged != null)
                SelectedLocationChanged(this, new SelectedLocationChangedEventArgs(location));
        }

        void ShowPath()
        {
            Items.Clear();
            for (UltraNavigationBarLocation location = mSelected; location != null; location = location.Parent)
                Items.Insert(0, CreateItem(location));
        }

        ToolStripSplitButton CreateItem(UltraNavigationBarLocation location)
        {
            ToolStripSplitButton item = new ToolStripSplitButton(location.DisplayText, location.Settings.Appearance.GetImage(null));
            item.ButtonClick += delegate { SelectLocation(location, true); };
            item.DropDownOpening += delegate
            {
                item.DropDownItems.Clear();
                foreach (UltraNavigationBarLocation child in location.Locations)
                {
                    UltraNavigationBarLocation target = child;
                    item.DropDownItems.Add(child.DisplayText, child.Settings.Appearance.GetImage(null),
                        delegate { SelectLocation(target, true); });
                }
            };
            return item;
        }

        void BeginEdit()
        {
            EnteringEditModeEventArgs args = new EnteringEditModeEventArgs();
            if (EnteringEditMode != null)
                EnteringEditMode(this, args);
            if (args.Cancel)
                return;
            ToolStripTextBox box = new ToolStripTextBox();
            box.AutoSize = false;
            box.Width = Width - 8;
            box.Text = mSelected.GetPath();
            box.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                    EndEdit(box, e.KeyCode == Keys.Enter);
            };
            box.LostFocus += delegate { EndEdit(box, false); };
            Items.Clear();
            Items.Add(box);
            box.Focus();
            box.SelectAll();
        }

        /// <summary>Once out of the box's own events: goes to the typed path when navigate is set,
        /// else, or when the path is not found, shows the path again (unless something else
        /// already has); then drops the box.</summary>
        void EndEdit(ToolStripTextBox box, bool navigate)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                if (Items.Contains(box) && !(navigate && NavigateTo(box.Text, true)))
                    ShowPath();
                box.Dispose();
            }));
        }
    }

    public class UltraNavigationBarLocation
    {
        readonly UltraNavigationBar mBar;
        readonly UltraNavigationBarLocationSettings mSettings = new UltraNavigationBarLocationSettings();
        UltraNavigationBarLocationsCollection mLocations;
        string mDisplayText;

        internal UltraNavigationBarLocation(UltraNavigationBar bar, UltraNavigationBarLocation parent)
        {
            mBar = bar;
            Parent = parent;
            mSettings.Appearance.Changed += delegate { mBar.OnLocationChanged(this); };
        }

        internal UltraNavigationBarLocation Parent { get; private set; }

        /// <summary>Names the location in a path.</summary>
        public string Key { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }

        /// <summary>The text shown; Text when unset.</summary>
        public string DisplayText
        {
            get { return string.IsNullOrEmpty(mDisplayText) ? Text : mDisplayText; }
            set
            {
                mDisplayText = value;
                mBar.OnLocationChanged(this);
            }
        }

        public UltraNavigationBarLocationSettings Settings
        {
            get { return mSettings; }
        }

        /// <summary>The child locations; the first use raises InitializeLocations to fill them.</summary>
        public UltraNavigationBarLocationsCollection Locations
        {
            get
            {
                if (mLocations == null)
                {
                    mLocations = new UltraNavigationBarLocationsCollection(mBar, this);
                    mBar.OnInitializeLocations(this);
                }
                return mLocations;
            }
        }

        /// <summary>Drops the child locations, and so all below them, to be asked for again.</summary>
        public void ResetLocations(bool resetDescendants)
        {
            mLocations = null;
        }

        internal string GetPath()
        {
            return Parent == null ? Key : Parent.GetPath() + "\\" + Key;
        }
    }

    public class UltraNavigationBarLocationsCollection : IEnumerable
    {
        readonly UltraNavigationBar mBar;
        readonly UltraNavigationBarLocation mOwner;
        readonly List<UltraNavigationBarLocation> mItems = new List<UltraNavigationBarLocation>();

        internal UltraNavigationBarLocationsCollection(UltraNavigationBar bar, UltraNavigationBarLocation owner)
        {
            mBar = bar;
            mOwner = owner;
        }

        public UltraNavigationBarLocation Add(string key, string text)
        {
            UltraNavigationBarLocation location = new UltraNavigationBarLocation(mBar, mOwner);
            location.Key = key;
            location.Text = text;
            mItems.Add(location);
            return location;
        }

        public IEnumerator GetEnumerator()
        {
            return mItems.GetEnumerator();
        }

        internal UltraNavigationBarLocation Find(string key, bool ignoreCase)
        {
            return mItems.Find(delegate(UltraNavigationBarLocation location) { return string.Compare(location.Key, key, ignoreCase) == 0; });
        }
    }

    public class UltraNavigationBarLocationSettings
    {
        readonly Appearance mAppearance = new Appearance();

        /// <summary>The Image is shown beside the location's text.</summary>
        public Appearance Appearance
        {
            get { return mAppearance; }
        }
    }

    public class UltraNavigationBarEventManager
    {
        readonly List<UltraNavigationBarEventIds> mDisabled = new List<UltraNavigationBarEventIds>();

        public void Enable(UltraNavigationBarEventIds eventId)
        {
            mDisabled.Remove(eventId);
        }

        public void Disable(UltraNavigationBarEventIds eventId)
        {
            if (!mDisabled.Contains(eventId))
                mDisabled.Add(eventId);
        }

        internal bool IsEnabled(UltraNavigationBarEventIds eventId)
        {
            return !mDisabled.Contains(eventId);
        }
    }

    public class UltraNavigationBarPreviousLocationsSettings
    {
        public DefaultableBoolean DropDownButtonVisible { get; set; }
    }
}
