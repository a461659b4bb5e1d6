// Stand-in for the Infragistics controls: Infragistics.Win.UltraWinTabControl's UltraTabControl (pages)
// and UltraTabStripControl (a row of tab buttons above or below the pages) and Infragistics.Win.UltraWinTabs.TabOrientation.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabOrientation { Default, BottomLeft }
}

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Default, VisualStudio2005Toolbox }

    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    public class SelectedTabChangedEventArgs : EventArgs
    {
        internal SelectedTabChangedEventArgs(UltraTab tab)
        {
            Tab = tab;
        }

        public UltraTab Tab { get; private set; }
    }

    /// <summary>The page shown while its tab is selected.</summary>
    public class UltraTabPageControl : Panel
    {
    }

    /// <summary>The page shown under every tab (behind the selected tab's own page).</summary>
    public class UltraTabSharedControlsPage : Panel
    {
    }

    public class UltraTab
    {
        internal readonly ToolStripButton mButton = new ToolStripButton();
        internal int mIndex = -1;

        public string Key { get; set; }

        public string Text
        {
            get { return mButton.Text; }
            set { mButton.Text = value; }
        }

        public UltraTabPageControl TabPage { get; set; }

        /// <summary>The tab's place in its control's Tabs.</summary>
        public int Index
        {
            get { return mIndex; }
        }
    }

    public class UltraTabsCollection
    {
        readonly UltraTabControlBase mOwner;
        internal readonly List<UltraTab> mTabs = new List<UltraTab>();

        internal UltraTabsCollection(UltraTabControlBase owner)
        {
            mOwner = owner;
        }

        public UltraTab this[int index]
        {
            get { return mTabs[index]; }
        }

        /// <summary>The tab with the key, or null.</summary>
        public UltraTab this[string key]
        {
            get { return mTabs.Find(tab => tab.Key == key); }
        }

        /// <summary>Adds the tabs' buttons; the first tab added is selected.</summary>
        public void AddRange(UltraTab[] tabs)
        {
            foreach (UltraTab tab in tabs)
            {
                tab.mIndex = mTabs.Count;
                mTabs.Add(tab);
                mOwner.mHeader.Items.Add(tab.mButton);
                tab.mButton.Click += delegate { mOwner.SelectedTab = tab; };
                if (mOwner.SelectedTab == null)
                    mOwner.SelectedTab = tab;
            }
        }
    }

    /// <summary>The header of tab buttons and the pages added to Controls, each filling the rest.</summary>
    public abstract class UltraTabControlBase : Panel, ISupportInitialize
    {
        internal readonly ToolStrip mHeader = new ToolStrip();
        readonly UltraTabsCollection mTabs;
        UltraTab mSelectedTab;

        protected UltraTabControlBase()
        {
            mTabs = new UltraTabsCollection(this);
            mHeader.Dock = DockStyle.Top;
            mHeader.GripStyle = ToolStripGripStyle.Hidden;
            Controls.Add(mHeader);
        }

        /// <summary>Raised when the selected tab changes, by the user or by code.</summary>
        public event SelectedTabChangedEventHandler SelectedTabChanged;

        public UltraTabsCollection Tabs
        {
            get { return mTabs; }
        }

        public UltraTabSharedControlsPage SharedControlsPage { get; set; }

        /// <summary>Setting it shows the tab's page and hides the other tabs' pages.</summary>
        public UltraTab SelectedTab
        {
            get { return mSelectedTab; }
            set
            {
                if (value == mSelectedTab)
                    return;
                mSelectedTab = value;
                foreach (UltraTab tab in mTabs.mTabs)
                {
                    tab.mButton.Checked = tab == value;
                    if (tab.TabPage != null)
                        tab.TabPage.Visible = tab == value;
                }
                if (value.TabPage != null)
                    value.TabPage.BringToFront();
                if (SelectedTabChanged != null)
                    SelectedTabChanged(this, new SelectedTabChangedEventArgs(value));
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != mHeader)
            {
                e.Control.Dock = DockStyle.Fill;
                // The header docks first, so the pages fill what it leaves.
                mHeader.SendToBack();
            }
        }
    }

    public class UltraTabStripControl : UltraTabControlBase
    {
        readonly List<Control> mSharedControls = new List<Control>();

        /// <summary>The designer lists here the controls that it also adds to SharedControlsPage.</summary>
        public List<Control> SharedControls
        {
            get { return mSharedControls; }
        }

        public UltraTab ActiveTab
        {
            get { return SelectedTab; }
            set { SelectedTab = value; }
        }

        /// <summary>BottomLeft puts the tab buttons under the page.</summary>
        public TabOrientation TabOrientation
        {
            get { return mHeader.Dock == DockStyle.Bottom ? TabOrientation.BottomLeft : TabOrientation.Default; }
            set { mHeader.Dock = value == TabOrientation.BottomLeft ? DockStyle.Bottom : DockStyle.Top; }
        }
    }

    /// <summary>Shows the pages alone: the designer gives them the control's whole area, with the
    /// dialog's own buttons right below it, and code picks the page.</summary>
    public class UltraTabControl : UltraTabControlBase
    {
        public UltraTabControl()
        {
            mHeader.Visible = false;
        }

        public UltraTabControlStyle Style { get; set; }
    }
}
