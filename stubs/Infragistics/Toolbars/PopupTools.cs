// Stand-in for the Infragistics controls: the Infragistics.Win.UltraWinToolbars tools that open a menu
// or show a list or a value: PopupMenuTool, ListTool, ComboBoxTool, PopupColorPickerTool,
// PopupControlContainerTool and ControlContainerTool.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>A submenu where it is placed, and a context menu of its own for ShowPopup and SetContextMenuUltra.</summary>
    public class PopupMenuTool : ToolBase
    {
        readonly ToolsCollection mTools = new ToolsCollection(null);
        internal ContextMenuStrip mMenu;

        public PopupMenuTool(string key)
            : base(key)
        {
        }

        /// <summary>The instances shown in the menu, in order.</summary>
        public ToolsCollection Tools
        {
            get { return mTools; }
        }

        public bool AllowTearaway { get; set; }

        public void ResetTools()
        {
            mTools.Clear();
        }

        /// <summary>Opens the menu at a screen point, whether or not the tool is visible where it is placed.</summary>
        public void ShowPopup(Point location)
        {
            Menu.Show(location);
        }

        /// <summary>Opens the menu at a screen point for control; it closes when the form of control closes.</summary>
        public void ShowPopup(Point location, Control control)
        {
            Form form = control.FindForm();
            form.FormClosed -= OwnerFormClosed;
            form.FormClosed += OwnerFormClosed;
            Menu.Show(control, control.PointToClient(location));
        }

        void OwnerFormClosed(object sender, FormClosedEventArgs e)
        {
            ClosePopup();
        }

        public void ClosePopup()
        {
            if (mMenu != null)
                mMenu.Close();
        }

        internal ContextMenuStrip Menu
        {
            get
            {
                if (mMenu == null)
                {
                    mMenu = new ContextMenuStrip();
                    mManager.Fill(mMenu.Items, mTools, true);
                    mMenu.Opening += delegate(object sender, CancelEventArgs e)
                    {
                        Open(mMenu.Items);
                        e.Cancel = mMenu.Items.Count == 0;
                    };
                }
                return mMenu;
            }
        }

        internal override void AddItems(ToolStripItemCollection items, bool inMenu)
        {
            ToolStripDropDownItem item = NewDropDownItem(inMenu);
            mManager.Fill(item.DropDownItems, mTools, true);
            item.DropDownOpening += delegate { Open(item.DropDownItems); };
            Place(items, item);
        }

        /// <summary>Raises BeforeToolDropdown, then rebuilds the menu so that it shows what the handler set.</summary>
        void Open(ToolStripItemCollection items)
        {
            mManager.OnBeforeToolDropdown(this);
            mManager.Fill(items, mTools, true);
        }
    }

    /// <summary>A list of items shown in place of the tool, such as the recent files; an item click raises ToolClick with SelectedItem set.</summary>
    public class ListTool : ToolBase
    {
        readonly ListToolItemsCollection mListToolItems = new ListToolItemsCollection();
        ListToolItem mSelectedItem;

        public ListTool(string key)
            : base(key)
        {
        }

        public ListToolItemsCollection ListToolItems
        {
            get { return mListToolItems; }
        }

        /// <summary>The item last clicked.</summary>
        public ListToolItem SelectedItem
        {
            get { return mSelectedItem; }
        }

        public int MaxItemsToDisplay { get; set; }
        public bool DisplayCheckmark { get; set; }
        public string MoreItemsText { get; set; }

        /// <summary>One menu item per list item; the caption, disabled, when the list is empty.</summary>
        internal override void AddItems(ToolStripItemCollection items, bool inMenu)
        {
            if (mListToolItems.Count == 0)
                items.Add(SharedProps.Caption).Enabled = false;
            foreach (ListToolItem listItem in mListToolItems)
            {
                ListToolItem clicked = listItem;
                items.Add(listItem.Text).Click += delegate
                {
                    mSelectedItem = clicked;
                    mManager.OnToolClick(this);
                };
            }
        }
    }

    public class ListToolItem
    {
        internal ListToolItem(string key, string text)
        {
            Key = key;
            Text = text;
        }

        public string Key { get; private set; }
        public string Text { get; set; }
    }

    public class ListToolItemsCollection : IEnumerable
    {
        readonly List<ListToolItem> mItems = new List<ListToolItem>();

        public int Count
        {
            get { return mItems.Count; }
        }

        /// <summary>The index of the item with this key, or -1.</summary>
        public int IndexOf(string key)
        {
            return mItems.FindIndex(delegate(ListToolItem item) { return item.Key == key; });
        }

        /// <summary>isChecked is not shown: the list has no check marks.</summary>
        public ListToolItem Add(string key, string text, bool isChecked)
        {
            return Insert(mItems.Count, key, text, isChecked);
        }

        public ListToolItem Insert(int index, string key, string text, bool isChecked)
        {
            ListToolItem item = new ListToolItem(key, text);
            mItems.Insert(index, item);
            return item;
        }

        public void RemoveAt(int index)
        {
            mItems.RemoveAt(index);
        }

        public void Clear()
        {
            mItems.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return mItems.GetEnumerator();
        }
    }

    /// <summary>A drop-down list of the ValueList items; a pick by the user raises ToolValueChanged.</summary>
    public class ComboBoxTool : ToolBase
    {
        int mSelectedIndex = -1;

        public ComboBoxTool(string key)
            : base(key)
        {
            ValueList = new ValueList();
        }

        public ValueList ValueList { get; set; }

        /// <summary>Set from code without raising ToolValueChanged.</summary>
        public int SelectedIndex
        {
            get { return mSelectedIndex; }
            set { mSelectedIndex = value; }
        }

        /// <summary>The display text of the selected item, or "".</summary>
        public string Text
        {
            get
            {
                ValueListItemsCollection values = ValueList.ValueListItems;
                return mSelectedIndex >= 0 && mSelectedIndex < values.Count ? values[mSelectedIndex].ToString() : string.Empty;
            }
        }

        internal override void AddItems(ToolStripItemCollection items, bool inMenu)
        {
            ToolStripComboBox combo = new ToolStripComboBox();
            KeepControl(combo);
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.MaxDropDownItems = ValueList.MaxDropDownItems;
            foreach (ValueListItem value in ValueList.ValueListItems)
                combo.Items.Add(value);
            if (mSelectedIndex < combo.Items.Count)
                combo.SelectedIndex = mSelectedIndex;
            combo.SelectedIndexChanged += delegate
            {
                mSelectedIndex = combo.SelectedIndex;
                mManager.OnToolValueChanged(this);
            };
            combo.DropDownClosed += delegate { mManager.OnAfterToolCloseup(this); };
            Place(items, combo);
        }
    }

    /// <summary>Picks a colour with the standard colour dialog; a pick raises ToolValueChanged.</summary>
    public class PopupColorPickerTool : ToolBase
    {
        public PopupColorPickerTool(string key)
            : base(key)
        {
        }

        public Color SelectedColor { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        internal override void OnClick()
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = SelectedColor;
                if (dialog.ShowDialog(mManager.DockWithinContainer) != DialogResult.OK)
                    return;
                SelectedColor = dialog.Color;
                mManager.OnToolValueChanged(this);
            }
        }
    }

    /// <summary>A submenu showing the control of the host form named ControlName.</summary>
    public class PopupControlContainerTool : ToolBase
    {
        Control mControl;

        public PopupControlContainerTool(string key)
            : base(key)
        {
        }

        public string ControlName { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        internal override void AddItems(ToolStripItemCollection items, bool inMenu)
        {
            // The control is taken off the form, or out of the menu built before, to show only in
            // this one; so it is looked up only once.
            if (mControl == null)
                mControl = mManager.DockWithinContainer.Controls.Find(ControlName, true)[0];
            mControl.Parent = null;
            ToolStripControlHost host = new ToolStripControlHost(mControl);
            KeepControl(host);
            ToolStripDropDownItem item = NewDropDownItem(inMenu);
            item.DropDownItems.Add(host);
            // Mono closes only this drop-down on a click outside it; unless the click was on the menu
            // it opened from, that menu goes too.
            item.DropDown.Closed += delegate(object sender, ToolStripDropDownClosedEventArgs e)
            {
                ToolStripDropDown menu = item.Owner as ToolStripDropDown;
                if (e.CloseReason == ToolStripDropDownCloseReason.AppClicked && menu != null && !menu.Bounds.Contains(Control.MousePosition))
                    menu.Close(e.CloseReason);
            };
            Place(items, item);
        }
    }

    /// <summary>Accepted from the designer; the program never places it.</summary>
    public class ControlContainerTool : ToolBase
    {
        public ControlContainerTool(string key)
            : base(key)
        {
        }
    }
}
