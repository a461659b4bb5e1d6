using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;


namespace TreNotes
{
	internal partial class ApplyAttrExForm : System.Windows.Forms.Form
	{
		CommonData AppData;          // Main application calculation and storage structures.
		StdItem DefItem;             // Default item, for display.
		bool bIgnoreChange;          // Don't trigger changes on dialog loading.
		ApplyAttr AttrObj;           // Attribute object to set for export.
        bool bNoToolClick;			 // Don't trigger BarMgr_ToolClick()
        public System.Collections.Generic.List<StdItem> ItemsToSave;  // Checked items to apply the attributes to.
        public int iType;
        public bool bDeleteAfter;

        /// <summary>
        /// Creates a new form for applying attributes to items in the current file.
        /// </summary>
        /// <param name="ComData">Common data object containing application calculations and storage structures.</param>
        public ApplyAttrExForm(CommonData ComData)
        {
            AppData = ComData;
            // The flag is raised before InitializeComponent so that change events fired while the
            // designer code and the Load handler fill in the controls do not tick the matching
            // "Set ..." check boxes. It is cleared only at the end of ApplyAttrExForm_Load.
            bIgnoreChange = true;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();


        }


		/// <summary>
		/// Read only access to the apply attributes created by this form.
		/// </summary>
		public ApplyAttr Attributes
		{
			get { return AttrObj; }
			private set {}
		}


        #region Drop down menu management...

        /// <summary>
        /// Triggered when an entry of the tree popup menu has been clicked.
        /// </summary>
        /// <param name="Key">Identifier of the specific shortcut that has been activated. </param>
        public void OnPopupMenu(string Key)
        {
            UltraTreeNode ParentNode, Node;

            ParentNode = null;
            Node = null;
            if (String.Compare(Key, "SelectBranch") == 0)
            {
                // This relies on ItemTree_MouseDown having selected the clicked node before it
                // showed the popup. With no selected node, index 0 throws.
                ParentNode = ItemTree.SelectedNodes[0];
                // The selected node is set first because CheckNodes changes only the children of
                // the node it is given.
                ParentNode.CheckedState = CheckState.Checked;
                CheckNodes(ParentNode, CheckState.Checked, false);
            }
            else if (String.Compare(Key, "SelectRecursive") == 0)
            {
                Node = ItemTree.SelectedNodes[0];
                Node.CheckedState = CheckState.Checked;
                CheckNodes(Node, CheckState.Checked, true);
            }
            else if (String.Compare(Key, "DeselectBranch") == 0)
            {
                ParentNode = ItemTree.SelectedNodes[0];
                ParentNode.CheckedState = CheckState.Unchecked;
                CheckNodes(ParentNode, CheckState.Unchecked, false);
            }
            else if (String.Compare(Key, "DeselectRecursive") == 0)
            {
                Node = ItemTree.SelectedNodes[0];
                Node.CheckedState = CheckState.Unchecked;
                CheckNodes(Node, CheckState.Unchecked, true);
            }
        }

        /// <summary>
        /// Apply check states recursively for menu triggers.
        /// </summary>
        /// <param name="Parent">Parent node whose children are changed.</param>
        /// <param name="NodeState">Change state of the nodes to this value.</param>
        /// <param name="bRecursive">Flag indicating whether the recursion should span multiple levels.</param>
        public void CheckNodes(UltraTreeNode Parent, CheckState NodeState, bool bRecursive)
        {
            NodeEnumerator Nodes = null;

            Nodes = Parent.Nodes.GetEnumerator();
            while (Nodes.MoveNext())
            {
                Nodes.Current.CheckedState = NodeState;
                // When bRecursive is false, only the direct children change and grandchildren keep
                // their states.
                if (bRecursive)
                {
                    CheckNodes(Nodes.Current, NodeState, bRecursive);
                }
            }
        }

        /// <summary>
        /// Save all the checked items for applying the attributes.
        /// </summary>
        /// <param name="Parent">Parent node whose children are scanned.</param>
        public void SaveExportItems(UltraTreeNode Parent)
        {
            NodeEnumerator Nodes = null;

            Nodes = Parent.Nodes.GetEnumerator();
            while (Nodes.MoveNext())
            {
                // Only fully Checked nodes are collected, and Indeterminate nodes are skipped.
                // Children are still scanned whether or not the parent is checked, so a ticked
                // parent is added before its ticked descendants.
                if (Nodes.Current.CheckedState == CheckState.Checked)
                {
                    ItemsToSave.Add((StdItem)(Nodes.Current.Tag));
                }
                if (Nodes.Current.HasNodes)
                {
                    SaveExportItems(Nodes.Current);
                }
            }
        }


        #endregion
        #region Event handlers...


        /// <summary>
        /// User has selected a new priority.
        /// </summary>
        private void PriorityCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!bIgnoreChange)
            {
                AttrPriority.Checked = true;
            }
        }


        /// <summary>
        /// User has entered a new position for an item, show the progress.
        /// </summary>
        private void ProgressBar_Scroll(object sender, System.EventArgs e)
        {
            int Scrolled;

            Scrolled = ProgressBar.Value;
            // The label shows the raw track value, which runs from 0 to 100 with ticks every 10.
            ProgressDisp.Text = Scrolled.ToString() + "%";

            if (!bIgnoreChange)
            {
                AttrProgress.Checked = true;
            }
        }


        /// <summary>
        /// User has typed a new category.
        /// </summary>
        private void CategoryCombo_TextChanged(object sender, System.EventArgs e)
        {
            if (!bIgnoreChange)
            {
                AttrCategory.Checked = true;
            }
        }


		/// <summary>
		/// User has selected a new icon, show on the select button.
		/// </summary>
        private void FavIconList_IconSelected(object sender, System.EventArgs e)
        {
            // We only process if actually selecting an item, not a general 
            // selection change such as is triggered when the icon list is
            // selected and the user hits 'Up' or 'Down' on the cursor keys.

            if (FavIconList.SelectedIndex != -1)
            {
                // The icon shown is looked up by the id stored in ExtraData, not by the list
                // position.
                IconBox.Appearance.Image = AppData.Icons.GetSmallIcon(Convert.ToString(FavIconList.Items[FavIconList.SelectedIndex].ExtraData), false);
                // The Tag keeps the last accepted index, which the else branch restores when the
                // selection becomes -1.
                IconBox.Tag = FavIconList.SelectedIndex;
            }
            else
            {
                // Reset the selected position back to the last validated value.
                FavIconList.SelectedIndex = Convert.ToInt32(IconBox.Tag);
            }

            // The popup closes whether or not a valid icon was chosen.
            IconContainer.Close();
            if (!bIgnoreChange)
            {
				AttrIcon.Checked = true;
            }
        }


        /// <summary>
        /// Move to the previous icon in the list.
        /// </summary>
        private void IconUpBox_Click(object sender, System.EventArgs e)
        {
            int Idx;

            Idx = FavIconList.SelectedIndex;
            // The index wraps at both ends: with 5 icons, "up" from index 0 goes to 4, and so
            // does "up" with no icon selected (-1).
            if (Idx <= 0)
            {
                Idx = FavIconList.Items.Count - 1;   // Wrap around to the last index...
            }
            else
            {
                Idx = Idx - 1;
            }
            FavIconList.SelectedIndex = Idx;

            // There is no bIgnoreChange test because these buttons act only on user clicks after
            // the form has loaded.
            AttrIcon.Checked = true;
        }


        /// <summary>
        /// Move to the next icon in the list.
        /// </summary>
        private void IconDownBox_Click(object sender, System.EventArgs e)
        {
            int Idx;

            Idx = FavIconList.SelectedIndex;
            // The >= test also catches an index past the end: with 5 icons, "down" from 4 goes
            // back to 0.
            if (Idx >= (FavIconList.Items.Count - 1))
            {
                Idx = 0;   // Wrap around to the first index...
            }
            else
            {
                Idx = Idx + 1;
            }
            FavIconList.SelectedIndex = Idx;

			AttrIcon.Checked = true;
		}


        /// <summary>
        /// User has selected icon dropdown, ensure that the currently selected
        /// item is visible to the user to efficient navigation.
        /// </summary>
        private void IconContainer_Opened(object sender, EventArgs e)
        {
            // An index of -1 is passed through unchanged when no icon is selected.
            FavIconList.EnsureVisible(FavIconList.SelectedIndex);
        }


        /// <summary>
        /// User has selected or changed the automatic behaviour for the item.
        /// </summary>
        private void AutoOptions_ValueChanged(object sender, System.EventArgs e)
        {
            if (!bIgnoreChange)
            {
                AttrAuto.Checked = true;
            }
        }


        /// <summary>
        /// User has selected or changed the italic style for the item.
        /// </summary>
        private void ItalicOptions_ValueChanged(object sender, System.EventArgs e)
        {
            if (!bIgnoreChange)
            {
                AttrItalic.Checked = true;
            }
        }


        /// <summary>
        /// User has selected or changed the show icon setting for the item.
        /// </summary>
        private void ShowOptions_ValueChanged(object sender, System.EventArgs e)
        {
            if (!bIgnoreChange)
            {
                AttrShowIcon.Checked = true;
            }
        }


        /// <summary>
        /// User has selected a new status check box style, change over to the
        /// one selected.
        /// </summary>
        private void StatusCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!bIgnoreChange)
            {
                AttrStatus.Checked = true;
            }
        }


        /// <summary>
        /// Mouse has been pressed on an item, select it alright.  Its strange, but this
        /// is the only reliable way to select an item in Ultra Tree.  Any alternatives
        /// fail miserably.
        /// </summary>
        private void ItemTree_MouseDown(object sender, MouseEventArgs e)
        {
            System.Drawing.Point BoxPosn;
            UltraTreeNode Node;
            PopupMenuTool MenuTool;

            Node = ItemTree.GetNodeFromPoint(e.X, e.Y);
            if (Node != null)
            {
                // No selection allowed for simple items with no additional features.
                if ((e.Button == MouseButtons.Left) && (Node.Override.NodeStyle == NodeStyle.Standard))
                {
                    // A left click on a Standard-style node returns before selecting it. A right
                    // click still selects the node and opens the menu.
                    return;
                }

                // Select and focus on this node.
                Node.Selected = true;
                ItemTree.ActiveNode = Node;

                // If right mouse key pressed then show the pop menu, ready for processing...
                if (e.Button == MouseButtons.Right)
                {
                    BoxPosn = new System.Drawing.Point();
                    // The menu opens at the node's bottom-left corner, converted from tree
                    // coordinates to screen coordinates for ShowPopup.
                    BoxPosn.X = Node.Bounds.Left;
                    BoxPosn.Y = Node.Bounds.Bottom;
                    BoxPosn = ItemTree.PointToScreen(BoxPosn);

                    MenuTool = (PopupMenuTool)(BarMgr.Tools["TreePopup"]);
                    MenuTool.ShowPopup(BoxPosn);
                }
            }
        }

        /// <summary>
        /// Tool has been clicked on, process it and trigger event for this popup.
        /// </summary>
        private void BarMgr_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // While this is true, menu clicks are ignored.
            if (bNoToolClick)
            {
                return;
            }

            OnPopupMenu(e.Tool.Key);
        }


        /// <summary>
        /// Form was loaded, initialise the display.
        /// </summary>
        private void ApplyAttrExForm_Load(object sender, EventArgs e)
        {
            int Idx;
            UltraTreeNode RootNode;
            System.Collections.IEnumerator Categories;
            ViewDisplay Display;
            object DataValue;

            Display = null;
            RootNode = null;
            Categories = null;

            // Display the tree structure of this file, restricted to just items and
            // the ability to select checkboxes.
            Display = new ViewDisplay(AppData);
            Display.ForSelection = ViewDisplay.DisplayModes.CheckSelection;
            Display.DisplayDefaultView(ItemTree);

            // Start off by expanding out the root node to orientate the user.
            RootNode = ItemTree.Nodes[0];
            RootNode.Selected = true;
            ItemTree.ActiveNode = RootNode;
            RootNode.BringIntoView();

            // Populate the priority list box.
            for (Idx = 1; Idx <= Globals.MaxPriority; Idx++)
            {
				PriorityCombo.Items.Add(Idx.ToString());
            }

            // Now the icon image list.
            FavIconList.Items.AddRange(AppData.Icons.GetFavIcons());
            // This gives the list the number of favourite icons, which GetFavIcons is expected to
            // place first.
            FavIconList.FavouriteEndIndex = AppData.AppConf.FavouriteIcons.Count;

            // Do the same for the categories.
            Categories = AppData.CurFile.GetCategoryEnumerator();
            while(Categories.MoveNext())
            {
                CategoryCombo.Items.Add(Categories.Current);
            }

            // And the option sets for each binary option.
            ShowOptions.Items[0].DataValue = 0;
            // Item 0 of ShowOptions is "Show" and item 1 is "Hide", so 0 means show the icon. This
            // is the reverse of the italic, bold and auto sets, where 1 means on.
            ShowOptions.Items[1].DataValue = 1;
            ItalicOptions.Items[0].DataValue = 0;
            ItalicOptions.Items[1].DataValue = 1;
            BoldOptions.Items[0].DataValue = 0;
            BoldOptions.Items[1].DataValue = 1;
            AutoOptions.Items[0].DataValue = 0;
            AutoOptions.Items[1].DataValue = 1;

            if (DefItem == null)
            {
                // Set to most optimal default.
                PriorityCombo.SelectedIndex = 10 - 1;       // Middle of the road
                ColourBox.Colour = StdColours.AutoColour;
                FavIconList.SelectedIndex = FavIconList.Items.FindIcon(BasicItem.DefaultIcon);
                StatusCombo.SelectedIndex = (int)StatusDisplayType.CheckBox;
                ShowOptions.Value = 0;
                ItalicOptions.Value = 0;
                BoldOptions.Value = 0;
                ProgressBar.Value = 0;
                AutoOptions.Value = 0;
            }
            else
            {
                // Set according to default item definition.
                PriorityCombo.SelectedIndex = DefItem.Priority - 1;
                if (DefItem.Category != null)
                {
                    // FindStringExact returns -1 for a category not in the list, which leaves the
                    // combo with no selection.
                    CategoryCombo.SelectedIndex = CategoryCombo.FindStringExact(DefItem.Category);
                }
                ColourBox.Colour = StdColours.GetColourForDisplay(DefItem.TextColour);
                FavIconList.SelectedIndex = FavIconList.Items.FindIcon(DefItem.Icon);

                StatusCombo.SelectedIndex = (int)DefItem.StatusType;

                // The mapping is inverted to match ShowOptions, where 0 is "Show". FinishBtn_Click
                // reverses it the same way.
                if (DefItem.ShowIcon)
                {
                    DataValue = 0;
                }
                else
                {
                    DataValue = 1;
                }
                ShowOptions.Value = DataValue;
                if (DefItem.Italic)
                {
                    DataValue = 1;
                }
                else
                {
                    DataValue = 0;
                }
                ItalicOptions.Value = DataValue;
                if (DefItem.Bold)
                {
                    DataValue = 1;
                }
                else
                {
                    DataValue = 0;
                }
                BoldOptions.Value = DataValue;

                ProgressBar.Value = DefItem.Progress;
                // Setting Value in code does not raise TrackBar.Scroll, so the handler is called
                // directly to refresh the percentage label. bIgnoreChange is still true here, so
                // AttrProgress is not ticked.
                ProgressBar_Scroll(this, System.EventArgs.Empty);

                if (DefItem.AutoStatus)
                {
                    DataValue = 1;
                }
                else
                {
                    DataValue = 0;
                }
                AutoOptions.Value = DataValue;

                // DateTime.MinValue marks "no due date". FinishBtn_Click writes the same value
                // back when the picker is unchecked.
                if (DefItem.DueDate != DateTime.MinValue)
                {
                    DueDate.Value = DefItem.DueDate;
                }
                else
                {
                    DueDate.Checked = false;
                }
            }

            // Display is complete, enable further processing.
            AcceptButton = NextBtn;
            // From here on, any change the user makes to an attribute control ticks its "Set ..."
            // box, so that attribute is applied on Finish.
            bIgnoreChange = false;
        }


        /// <summary>
        /// Show the second tab page...
        /// </summary>
        private void NextBtn_Click(object sender, System.EventArgs e)
        {
            MainTab.SelectedTab = MainTab.Tabs[1];
            // Enter now finishes the dialog while the attribute page is shown.
            AcceptButton = FinishBtn;
        }


        /// <summary>
        /// Show the first tab page...
        /// </summary>
        private void BackBtn_Click(object sender, System.EventArgs e)
        {
            MainTab.SelectedTab = MainTab.Tabs[0];
            AcceptButton = NextBtn;
        }


        /// <summary>
        /// User has select another tab to show.
        /// </summary>
        private void MainTab_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // Next and Finish share the same location, so only one of them is shown and enabled at
            // a time. Back is enabled only on the attribute page.
            BackBtn.Enabled = e.Tab.Index == 1;
            NextBtn.Enabled = e.Tab.Index == 0;
            NextBtn.Visible = e.Tab.Index == 0;
            FinishBtn.Enabled = e.Tab.Index == 1;
            FinishBtn.Visible = e.Tab.Index == 1;
        }


        /// <summary>
        /// Finish the attribute application.
        /// </summary>
        private void FinishBtn_Click(object sender, System.EventArgs e)
        {
            bool NewSetting;
            AppRes Resources = null;

            ItemsToSave = new System.Collections.Generic.List<StdItem>();


            // Only the descendants of the root are scanned, so the root node itself is never added
            // to ItemsToSave.
            SaveExportItems(ItemTree.Nodes[0]);
            // When nothing is ticked, the dialog stays open, AttrObj is not replaced and nothing
            // is applied.
            if (ItemsToSave.Count == 0)
            {
                Resources = new AppRes();
                System.Windows.Forms.MessageBox.Show(Resources.GetString("aaNoSel"), Application.SafeTopLevelCaptionFormat,
                                                     System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            AttrObj = new ApplyAttr();
            // Only the attributes whose "Set ..." box is ticked are written to AttrObj. All other
            // attributes keep whatever ApplyAttr's constructor gives them.
            if (AttrPriority.Checked)
            {
                // This turns the index back into a priority: index 0 gives 1 and index 9 gives 10.
                AttrObj.Priority = (short)(PriorityCombo.SelectedIndex + 1);
            }

            if (AttrCategory.Checked)
            {
                AttrObj.Category = CategoryCombo.Text;
                // A typed category is also added to the current file, whether or not it was
                // already listed.
                AppData.CurFile.AddCategory(CategoryCombo.Text);
            }

            if (AttrColour.Checked)
            {
                AttrObj.TextColour = StdColours.GetColourFromDisplay(ColourBox.Colour);
            }

            if (AttrIcon.Checked)
            {
                // The explicit cast unboxes ExtraData, so it must hold a boxed Int16.
                // SelectedIndex must not be -1 here.
                AttrObj.Icon = (Int16)FavIconList.Items[FavIconList.SelectedIndex].ExtraData;
            }

            if (AttrStatus.Checked)
            {
                switch (StatusCombo.SelectedIndex)
                {
                    case (int)StatusDisplayType.None:
                        AttrObj.StatusType = StatusDisplayType.None;
                        break;

                    case (int)StatusDisplayType.CheckBox:
                        AttrObj.StatusType = StatusDisplayType.CheckBox;
                        break;
    
                    case (int)StatusDisplayType.ProgressBar:
                        AttrObj.StatusType = StatusDisplayType.ProgressBar;
                        break;

                    // An index outside the three listed types leaves StatusType as constructed.
                    default:
                        break;
                }
            }

            if (AttrShowIcon.Checked)
            {
                // A value of 0 is the "Show" item, so it maps to ShowIcon = true. The other option
                // sets map 0 to false.
                if (System.Convert.ToInt16(ShowOptions.Value) == 0)
                {
                    NewSetting = true;
                }
                else
                {
                    NewSetting = false;
                }
                AttrObj.ShowIcon = NewSetting;
            }

            if (AttrItalic.Checked)
            {
                if (System.Convert.ToInt16(ItalicOptions.Value) == 0)
                {
                    NewSetting = false;
                }
                else
                {
                    NewSetting = true;
                }
                AttrObj.Italic = NewSetting;
            }

            if (AttrBold.Checked)
            {
                if (System.Convert.ToInt16(BoldOptions.Value) == 0)
                {
                    NewSetting = false;
                }
                else
                {
                    NewSetting = true;
                }
                AttrObj.Bold = NewSetting;
            }

            if (AttrProgress.Checked)
            {
                AttrObj.Progress = (Int16)ProgressBar.Value;
            }

            if (AttrAuto.Checked)
            {
                if (System.Convert.ToInt16(AutoOptions.Value) == 0)
                {
                    NewSetting = false;
                }
                else
                {
                    NewSetting = true;
                }
                AttrObj.AutoStatus = NewSetting;
            }

            if (AttrDueDate.Checked)
            {
                if (DueDate.Checked)
                {
                    AttrObj.DueDate = DueDate.Value;
                }
                else
                {
                    // The due-date attribute is ticked but the picker's own box is cleared, so
                    // MinValue is stored to remove the date.
                    AttrObj.DueDate = DateTime.MinValue;
                }
            }

            // Update items in this list...
            AttrObj.ApplyItems(ItemsToSave);

            // All changes are in effect, this should work...
            DialogResult = DialogResult.OK;
            // The wait cursor is reset only on this path, after ApplyItems returns.
            Cursor.Current = Cursors.Default;
            Close();
        }


        /// <summary>
        /// User has selected another due date.
        /// </summary>
        private void DueDate_ValueChanged(object sender, EventArgs e)
        {
            if (!bIgnoreChange)
            {
                AttrDueDate.Checked = true;
            }
        }


        /// <summary>
        /// User has selected or changed the bold style for the item.
        /// </summary>
        private void BoldOptions_ValueChanged(object sender, EventArgs e)
        {
            if (!bIgnoreChange)
            {
                AttrBold.Checked = true;
            }
        }

        #endregion
    }
}
