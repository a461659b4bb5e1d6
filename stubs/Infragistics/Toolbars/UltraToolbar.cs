// Stand-in for the Infragistics controls: Infragistics.Win.UltraWinToolbars.UltraToolbar, the dock
// areas that hold the toolbars, and the keyed collections of tools, toolbars and option sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>A menu bar (IsMainMenuBar) or a toolbar; the manager makes a MenuStrip or a ToolStrip of it.</summary>
    public class UltraToolbar
    {
        readonly ToolsCollection mTools = new ToolsCollection(null);
        readonly ToolbarSettings mSettings = new ToolbarSettings();
        bool mVisible = true;
        internal ToolStrip mStrip;

        public UltraToolbar(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }

        public bool Visible
        {
            get { return mVisible; }
            set
            {
                mVisible = value;
                if (mStrip != null)
                {
                    mStrip.Visible = value;
                    ((UltraToolbarsDockArea)mStrip.Parent).FitHeight();
                }
            }
        }

        /// <summary>The instances shown on the toolbar, in order.</summary>
        public ToolsCollection NonInheritedTools
        {
            get { return mTools; }
        }

        public ToolbarSettings Settings
        {
            get { return mSettings; }
        }

        public bool IsMainMenuBar { get; set; }

        /// <summary>The dock area the toolbar goes to; a floating toolbar goes to the top one.</summary>
        public DockedPosition DockedPosition { get; set; }

        /// <summary>Toolbars are stacked by row, then by column.</summary>
        public int DockedRow { get; set; }

        public int DockedColumn { get; set; }
        public string Text { get; set; }
        public Size FloatingSize { get; set; }
        public Point FloatingLocation { get; set; }
    }

    public class ToolbarSettings
    {
        public DefaultableBoolean AllowCustomize { get; set; }
    }

    /// <summary>The strip of the form, on one side, that holds the toolbars docked there.</summary>
    public class UltraToolbarsDockArea : Panel
    {
        static readonly DockStyle[] sDocks = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right, DockStyle.None };
        DockedPosition mDockedPosition;
        UltraToolbarsManager mManager;

        /// <summary>Also docks the area on that side of its parent.</summary>
        public DockedPosition DockedPosition
        {
            get { return mDockedPosition; }
            set
            {
                mDockedPosition = value;
                Dock = sDocks[(int)value];
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return mManager; }
            set
            {
                mManager = value;
                value.mAreas.Add(this);
            }
        }

        /// <summary>Makes the area as high as its visible toolbars.</summary>
        internal void FitHeight()
        {
            int height = 0;
            foreach (UltraToolbar toolbar in mManager.Toolbars)
                if (toolbar.mStrip != null && toolbar.mStrip.Parent == this && toolbar.Visible)
                    height += toolbar.mStrip.Height;
            Height = height;
        }
    }

    public class ToolsCollection : IEnumerable
    {
        readonly List<ToolBase> mTools = new List<ToolBase>();
        readonly UltraToolbarsManager mManager;

        /// <summary>manager is set for a manager's root tools, null for a list of instances.</summary>
        internal ToolsCollection(UltraToolbarsManager manager)
        {
            mManager = manager;
        }

        /// <summary>The tool with this key; ArgumentException when there is none.</summary>
        public ToolBase this[string key]
        {
            get
            {
                foreach (ToolBase tool in mTools)
                    if (tool.Key == key)
                        return tool;
                throw new ArgumentException("No tool has the key \"" + key + "\".", "key");
            }
        }

        public bool Exists(string key)
        {
            return mTools.Exists(delegate(ToolBase tool) { return tool.Key == key; });
        }

        public void Add(ToolBase tool)
        {
            if (mManager != null)
                tool.mManager = mManager;
            mTools.Add(tool);
        }

        public void AddRange(ToolBase[] tools)
        {
            foreach (ToolBase tool in tools)
                Add(tool);
        }

        /// <summary>Appends an instance of the root tool with this key.</summary>
        public ToolBase AddTool(string key)
        {
            ToolBase tool = new ToolBase(key);
            Add(tool);
            return tool;
        }

        internal void Clear()
        {
            mTools.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return mTools.GetEnumerator();
        }
    }

    public class ToolbarsCollection : IEnumerable
    {
        readonly List<UltraToolbar> mToolbars = new List<UltraToolbar>();

        /// <summary>The toolbar with this key; ArgumentException when there is none.</summary>
        public UltraToolbar this[string key]
        {
            get
            {
                UltraToolbar toolbar = Find(key);
                if (toolbar == null)
                    throw new ArgumentException("No toolbar has the key \"" + key + "\".", "key");
                return toolbar;
            }
        }

        public void AddRange(UltraToolbar[] toolbars)
        {
            mToolbars.AddRange(toolbars);
        }

        internal UltraToolbar Find(string key)
        {
            return mToolbars.Find(delegate(UltraToolbar toolbar) { return toolbar.Key == key; });
        }

        public IEnumerator GetEnumerator()
        {
            return mToolbars.GetEnumerator();
        }
    }

    public class OptionSetsCollection
    {
        readonly List<OptionSet> mOptionSets = new List<OptionSet>();

        public void Add(OptionSet optionSet)
        {
            mOptionSets.Add(optionSet);
        }

        internal OptionSet Find(string key)
        {
            return mOptionSets.Find(delegate(OptionSet optionSet) { return optionSet.Key == key; });
        }
    }
}
