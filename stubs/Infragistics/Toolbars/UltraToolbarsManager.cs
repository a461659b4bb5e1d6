// Stand-in for the Infragistics controls: Infragistics.Win.UltraWinToolbars.UltraToolbarsManager. At
// EndInit it turns the designer's objects into WinForms strips in the dock areas: the main menu bar
// becomes the form's MenuStrip, the other toolbars ToolStrips, and popup menus drop-downs that are
// rebuilt each time they open. Tool shortcuts are caught by a message filter while the host form has
// the focus.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public class UltraToolbarsManager : Component, ISupportInitialize, IMessageFilter
    {
        const int WM_KEYDOWN = 0x0100;
        const int WM_SYSKEYDOWN = 0x0104;
        readonly ToolsCollection mTools;
        readonly ToolbarsCollection mToolbars = new ToolbarsCollection();
        readonly OptionSetsCollection mOptionSets = new OptionSetsCollection();
        readonly ToolbarSettings mToolbarSettings = new ToolbarSettings();
        readonly List<Control> mContextControls = new List<Control>();
        internal readonly List<UltraToolbarsDockArea> mAreas = new List<UltraToolbarsDockArea>();
        bool mEnabled = true;

        public UltraToolbarsManager(IContainer container)
        {
            container.Add(this);
            mTools = new ToolsCollection(this);
        }

        /// <summary>A button or state button is clicked, or its shortcut pressed, or a list item clicked.</summary>
        public event ToolClickEventHandler ToolClick;

        /// <summary>The user picks a value in a combo box tool or a colour picker.</summary>
        public event ToolEventHandler ToolValueChanged;

        /// <summary>A popup menu is about to open, wherever it opens.</summary>
        public event BeforeToolDropdownEventHandler BeforeToolDropdown;

        /// <summary>The list of a combo box tool has closed.</summary>
        public event ToolDropdownEventHandler AfterToolCloseup;

        /// <summary>The root tools, by key.</summary>
        public ToolsCollection Tools
        {
            get { return mTools; }
        }

        public ToolbarsCollection Toolbars
        {
            get { return mToolbars; }
        }

        public OptionSetsCollection OptionSets
        {
            get { return mOptionSets; }
        }

        public ToolbarSettings ToolbarSettings
        {
            get { return mToolbarSettings; }
        }

        /// <summary>The form that holds the dock areas, whose controls ControlName refers to.</summary>
        public ContainerControl DockWithinContainer { get; set; }

        public Type DockWithinContainerBaseType { get; set; }
        public int DesignerFlags { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public ToolbarStyle Style { get; set; }
        public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }

        /// <summary>When false, the menu bar, the toolbars and the shortcuts do nothing.</summary>
        public bool Enabled
        {
            get { return mEnabled; }
            set
            {
                mEnabled = value;
                foreach (UltraToolbar toolbar in mToolbars)
                    toolbar.mStrip.Enabled = value;
            }
        }

        public void BeginInit()
        {
        }

        /// <summary>Builds the strips; each goes to the dock area of its side, row 0 at the top.</summary>
        public void EndInit()
        {
            IEnumerable<UltraToolbar> toolbars = mToolbars.Cast<UltraToolbar>()
                .OrderByDescending(toolbar => toolbar.DockedRow).ThenByDescending(toolbar => toolbar.DockedColumn);
            foreach (UltraToolbar toolbar in toolbars)
            {
                ToolStrip strip = toolbar.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.Dock = DockStyle.Top;
                strip.Visible = toolbar.Visible;
                Fill(strip.Items, toolbar.NonInheritedTools, toolbar.IsMainMenuBar);
                UltraToolbarsDockArea area = mAreas.Find(delegate(UltraToolbarsDockArea a) { return a.DockedPosition == toolbar.DockedPosition; })
                    ?? mAreas.Find(delegate(UltraToolbarsDockArea a) { return a.DockedPosition == DockedPosition.Top; });
                area.Controls.Add(strip);
                toolbar.mStrip = strip;
                strip.SizeChanged += delegate { area.FitHeight(); };
                area.FitHeight();
                if (toolbar.IsMainMenuBar)
                    ((Form)DockWithinContainer).MainMenuStrip = (MenuStrip)strip;
            }
            Application.AddMessageFilter(this);
        }

        /// <summary>Right-clicking control opens the popup menu with this key; shortcuts also work while it has the focus.</summary>
        public void SetContextMenuUltra(Control control, string popupMenuToolKey)
        {
            control.ContextMenuStrip = ((PopupMenuTool)mTools[popupMenuToolKey]).Menu;
            if (!mContextControls.Contains(control))
                mContextControls.Add(control);
        }

        /// <summary>Writes the layout in this stand-in's own format: a line per toolbar with its key, a tab and whether it is visible.</summary>
        public void SaveAsBinary(string fileName, bool saveCustomizations)
        {
            using (StreamWriter writer = new StreamWriter(fileName))
                foreach (UltraToolbar toolbar in mToolbars)
                    writer.WriteLine(toolbar.Key + "\t" + toolbar.Visible);
        }

        /// <summary>Reads what SaveAsBinary wrote; never throws, whatever the file holds.</summary>
        public void LoadFromBinary(string fileName)
        {
            try
            {
                foreach (string line in File.ReadAllLines(fileName))
                {
                    string[] fields = line.Split('\t');
                    UltraToolbar toolbar = mToolbars.Find(fields[0]);
                    bool visible;
                    if (toolbar != null && fields.Length == 2 && bool.TryParse(fields[1], out visible))
                        toolbar.Visible = visible;
                }
            }
            catch (Exception)
            {
                // A file that cannot be read leaves the layout as it is.
            }
        }

        /// <summary>Replaces items with those of the root tools of the instances in tools.</summary>
        internal void Fill(ToolStripItemCollection items, ToolsCollection tools, bool inMenu)
        {
            Clear(items);
            foreach (ToolBase instance in tools)
            {
                if (instance.InstanceProps.IsFirstInGroup && items.Count > 0)
                    items.Add(new ToolStripSeparator());
                mTools[instance.Key].AddItems(items, inMenu);
            }
        }

        /// <summary>Empties items and their submenus, so that the root tools stop updating them.</summary>
        static void Clear(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
                if (dropDownItem != null && dropDownItem.HasDropDownItems)
                    Clear(dropDownItem.DropDownItems);
            }
            items.Clear();
        }

        internal bool AllowsAllUp(string optionSetKey)
        {
            OptionSet optionSet = mOptionSets.Find(optionSetKey);
            return optionSet == null || optionSet.AllowAllUp;
        }

        internal void OnToolClick(ToolBase tool)
        {
            if (ToolClick != null)
                ToolClick(this, new ToolClickEventArgs(tool));
        }

        internal void OnToolValueChanged(ToolBase tool)
        {
            if (ToolValueChanged != null)
                ToolValueChanged(this, new ToolEventArgs(tool));
        }

        internal void OnBeforeToolDropdown(PopupMenuTool tool)
        {
            if (BeforeToolDropdown != null)
                BeforeToolDropdown(this, new BeforeToolDropdownEventArgs(tool));
        }

        internal void OnAfterToolCloseup(ToolBase tool)
        {
            if (AfterToolCloseup != null)
                AfterToolCloseup(this, new ToolDropdownEventArgs(tool));
        }

        /// <summary>
        /// A key pressed in the host form clicks the first root tool that has it as shortcut, if that
        /// tool is enabled. Keys typed in a text box are left to it, except in a control given a
        /// context menu by SetContextMenuUltra.
        /// </summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            if ((m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) || !mEnabled)
                return false;
            Control focused = Control.FromChildHandle(m.HWnd);
            if (focused == null || focused.FindForm() != DockWithinContainer
                || (focused is TextBoxBase && !mContextControls.Contains(focused)))
                return false;
            Keys keys = (Keys)m.WParam.ToInt32() | Control.ModifierKeys;
            foreach (ToolBase tool in mTools)
            {
                if (tool.SharedProps.Shortcut == Shortcut.None || (Keys)tool.SharedProps.Shortcut != keys)
                    continue;
                if (!tool.SharedProps.Enabled)
                    return false;
                tool.OnClick();
                return true;
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Application.RemoveMessageFilter(this);
                foreach (ToolBase tool in mTools)
                {
                    PopupMenuTool popup = tool as PopupMenuTool;
                    if (popup != null && popup.mMenu != null)
                        popup.mMenu.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
