/*
 * Builds and refreshes an Infragistics UltraTree from the current file's item tree held in the
 * shared CommonData. The default view mirrors the folder and item hierarchy. The alternative views
 * (category, due date, priority, progress) flatten every item under generated group nodes, which
 * are then sorted and pruned when empty. Each item node's key is the item's hash code as a string
 * and its Tag is the item itself; that key is how the current selection is found again after a
 * rebuild. The update methods refresh one node in place, remove it when the hide filters now
 * exclude it, and push stats and status changes up the ancestor chain through UpdateStatusDisplay.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using System.Windows.Forms;

namespace TreNotes
{
    /// <summary>
    /// Holds no tree state of its own apart from the display mode; every method reads the file,
    /// icons and settings through AppData and works directly on the UltraTree passed in.
    /// </summary>
    class ViewDisplay
    {
        /// <summary>
        /// Shared application state: CurFile supplies the root item, the current selection and the
        /// view and filter flags; Icons and AppConf supply the images and display options.
        /// </summary>
        protected CommonData AppData;

        /// <summary>
        /// Chooses how standard items are drawn by DisplayStdItem. In Standard mode the hide
        /// filters apply and status images are shown; in the two selection modes every item is
        /// shown and no status image is added.
        /// </summary>
        public enum DisplayModes
        {
            /// <summary>
            /// The only mode in which ShouldItemShown is consulted when a node is built.
            /// </summary>
            Standard,
            /// <summary>
            /// Every standard item node is given the CheckBox node style.
            /// </summary>
            CheckSelection,
            /// <summary>
            /// Every standard item node is forced to the Standard node style.
            /// </summary>
            ItemSelection
        };

        /// <summary>
        /// Set to Standard by the constructor; read only by DisplayStdItem, so changing it affects
        /// nodes built after the change.
        /// </summary>
        protected DisplayModes mForSelection;

        //Public functions
        public DisplayModes ForSelection
        {
            get
            {
                return this.mForSelection;
            }
            set
            {
                this.mForSelection = value;
            }
        }

        //should the item appear based on the filtering
        public bool ShouldItemShown(TreNotes.StdItem AItem)
        {
            // Starts as shown and each of the four hide flags can only turn it off, so an item is
            // hidden when any one matching flag is set. For example HideCompleted with Progress
            // 100 hides the item even if the other three flags are clear.
            bool retVal = true;

            if (this.AppData.CurFile.HideCompleted && (AItem.Progress == 100))
            {
                retVal = false;
            }

            if ((this.AppData.CurFile.HideNoStatus && (AItem.StatusType == StatusDisplayType.None)))
            {
                retVal = false;
            }

            if ((this.AppData.CurFile.HideCheckBox && (AItem.StatusType == StatusDisplayType.CheckBox)))
            {
                retVal = false;
            }

            if ((this.AppData.CurFile.HideProgressBar && (AItem.StatusType == StatusDisplayType.ProgressBar)))
            {
                retVal = false;
            }

            return retVal;
        }

        //Calculates the label max width
        protected static int CalcMaxLabelWidth(UltraTree Ctrl, UltraTreeNode ANode)
        {
            // Returns the pixel width left for a node's label once its left images, indent, scroll
            // bar and borders are taken away; the result can be negative and every caller clamps
            // it to zero.
            int retVal;

            // An extra 18 pixels are reserved when the node's resolved style is CheckBox;
            // otherwise that term is zero.
            if (ANode.NodeStyleResolved == NodeStyle.CheckBox)
            {
                retVal = 18;
            }
            else
            {
                retVal = 0;
            }
                                
            Rectangle rClient;
            rClient = Ctrl.ClientRectangle;

            Size sImgSize;
            sImgSize = Ctrl.LeftImagesSize;

            Size border3Size;
            border3Size = SystemInformation.Border3DSize;
            // Example: client width 400, 16-pixel images with 2 on the node, indent 20 at level 3,
            // checkbox style 18, scroll bar 17, border 2 gives 400 - 32 - (60 + 35 + 4) = 269.
            retVal = (rClient.Width - ( sImgSize.Width * ANode.LeftImages.Count) -
                      (Ctrl.Indent * ANode.Level + (retVal + SystemInformation.VerticalScrollBarWidth) +
                      border3Size.Width * 2));

            return retVal;
        }


        //Draws the given folder item in the tree
        protected UltraTreeNode DisplayFolder(UltraTree Ctrl, BasicItem AFolder, UltraTreeNode Parent, bool bShowChildren)
        {
            // Builds one folder node and, when asked, its whole subtree, then returns the new
            // node; the node is attached to the control or to Parent inside this method, so
            // callers must not add it again.
            UltraTreeNode retVal = null;

            BasicItem item = null;
            int maxLabelWidth;

            // The key is the folder's hash code as text, the same form DisplayDefaultView and
            // DisplayView use to find CurSel by key.
            retVal = new UltraTreeNode(Convert.ToString(AFolder.GetHashCode()), AFolder.Name);

            //Add the icon
            Bitmap bitmap;
            // An icon value of 0 falls back to the application icon; any other value is looked up
            // by its text form.
            if (AFolder.Icon == 0)
            {
                bitmap = this.AppData.Icons.GetAppIcon();
            }
            else
            {
                bitmap = AppData.Icons.GetSmallIconEx(Convert.ToString(AFolder.Icon));
            }
            retVal.LeftImages.Add(bitmap);

            // Counts are appended to the text only in the default view and only when the folder has
            // children.
            if ((this.AppData.CurFile.ShowStat && AFolder.Count > 0) && this.AppData.CurFile.View == ViewType.DefaultView)
            {
                DisplayItemStats(AFolder, retVal);
            }


            //Set the tag and add the node
            retVal.Tag = AFolder;
            // A null Parent places the node at the top level of the control.
            if (Parent == null)
            {
                Ctrl.Nodes.Add(retVal);
            }
            else
            {
                Parent.Nodes.Add(retVal);
            }

            //Select this node if necessary
            if (AFolder == this.AppData.CurFile.CurSel)
            {
                // Folders are selected here while building; standard items are only selected by
                // the caller's key lookup after the build.
                retVal.Selected = true;
                Ctrl.ActiveNode = retVal;
                retVal.BringIntoView();
            }

            //Set the expanded state
            retVal.Expanded = AFolder.Expanded;


            //Set the node as multiline if necessary
            if (retVal.Bounds.Width > Ctrl.ClientRectangle.Width)
            {
                // The width test runs after the node has been attached. Unlike DisplayStdItem it
                // does not add Level times Indent to the node width.
                retVal.Override.Multiline = DefaultableBoolean.True;
                retVal.LeftImagesAlignment = VAlign.Top;

                //Calculate the size of the label
                maxLabelWidth = CalcMaxLabelWidth(Ctrl, retVal);
           
                // CalcMaxLabelWidth can go negative on a narrow control, so the width is clamped
                // at zero.
                if (maxLabelWidth < 0)
                {
                    maxLabelWidth = 0;
                }
                retVal.Override.MaxLabelWidth = maxLabelWidth;
            }

            //Add the children if we need them
            if (bShowChildren)
            {
                // Children are walked in the folder's own order; the default view does no sorting
                // of its own.
                IEnumerator r;
                r = AFolder.GetEnumerator();

                while (r.MoveNext())
                {
                    item = (BasicItem)r.Current;
                    // Only folders and standard items are drawn; a child of any other type is
                    // skipped with its subtree.
                    switch (item.Type)
                    {
                        case ItemType.ItemFolder:
                            DisplayFolder(Ctrl, item, retVal, bShowChildren);
                            break;
                        case ItemType.Standard:
                            DisplayStdItem(Ctrl, item, retVal, bShowChildren, -1);
                            break;
                    }
                }
            }

            return retVal;
        }

        //Draws the given folder item in the tree, for alt display
        protected UltraTreeNode DisplayAltFolder(UltraTree Ctrl, string Key, string Name, ViewType GrpType)
        {
            // Creates a group node for an alternative view but does not attach it;
            // GetAltParentFolder adds it to the collection it was given.
            UltraTreeNode retVal = null;

            ProgressBmp bmp = null;
        
            //Create the new node
            retVal = new UltraTreeNode(Key, Name);
            // A DefaultView value matches no case, so the node gets no left image.
            switch (GrpType)
            {
                case ViewType.CategoryView:
                    retVal.LeftImages.Add(this.AppData.Icons.GetCategoryFolderIcon());
                    break;
                case ViewType.DueDateView:
                    retVal.LeftImages.Add(this.AppData.Icons.GetDueDateFolderIcon());
                    break;
                case ViewType.PriorityView:
                    retVal.LeftImages.Add(this.AppData.Icons.GetPriorityFolderIcon());
                    break;
                case ViewType.ProgressView:
                    // In the progress view the key is the progress number written with invariant
                    // digits by GetAltParentFolder, so it parses back to that percentage; a
                    // non-numeric key would make Convert.ToInt32 throw.
                    bmp = new TreNotes.ProgressBmp(AppData.Icons.GetProgressIcon(false), 
                        Convert.ToInt32(Key, System.Globalization.NumberFormatInfo.InvariantInfo), this.AppData.AppConf);
                    bmp.Generate();
                    retVal.LeftImages.Add(bmp.ProgressBitmap);
                    break;
            }

            // Group nodes always start expanded, whatever the items inside them record.
            retVal.Expanded = true;

            return retVal;
        }

        //Recursive function that displays alternative view items
        protected void ProcessViewBranch(UltraTree Ctrl, ViewType GrpType, BasicItem Parent, UltraTreeNode ParentNode, bool
            bRecursive)
        {
            // Every child is cast to StdItem, so a child of another type makes the cast throw.
            StdItem Item = null;
            IEnumerator i;
            i = Parent.GetEnumerator();

            while (i.MoveNext())
            {
                // Each item is drawn without its children and placed in the group for its own
                // value, so a nested item can land in a different group from its parent.
                Item = (StdItem)i.Current;

                //Actually display the standard item
                //Set the parent folder
                DisplayStdItem(Ctrl, Item, GetAltParentFolder(Ctrl, Item, ParentNode.Nodes, GrpType), false, -1);

                //Need to make sure if it has children to display them at the same level because we
                //aren't using the standard folder structure
                if (Item.Count > 0 && bRecursive)
                {
                    // Descendants are always passed the same ParentNode, which keeps all groups at
                    // one level under the root. Descent does not depend on the filter: children of
                    // an item the filter hides are still placed.
                    ProcessViewBranch(Ctrl, GrpType, Item, ParentNode, bRecursive);
                }
            }
        }

        //Constructor
        public ViewDisplay(CommonData ComData)
        {
            // The display mode starts as Standard, so filters and status images apply until
            // ForSelection is changed.
            AppData = ComData;
            mForSelection = DisplayModes.Standard;
        }

        //Displays the list in the standard view
        public void DisplayDefaultView(UltraTree Ctrl)
        {
            // Rebuilds the whole tree in the default view and reselects the current item.
            UltraTreeNode itmNode = null;
            UltraTreeNode rootNode = null;

            //Turn off event handling and gui updates
            Ctrl.BeginUpdate();
            // BeginUpdate wraps the whole rebuild and the selection, and EndUpdate runs in the
            // finally even if building throws.
            try
            {
                // Events are switched off while nodes are cleared and re-added and switched back
                // on in the inner finally, before the selection is set, so the selection below
                // runs with events enabled.
                Ctrl.BeginInit();
                Ctrl.EventManager.AllEventsEnabled = false;
                try
                {
                    Ctrl.Nodes.Clear();
                    // Passing bShowChildren true builds the full hierarchy in a single recursive
                    // call from the root.
                    rootNode = this.DisplayFolder(Ctrl, this.AppData.CurFile.Root, null, true);
                    // The root is always expanded here, whatever its own Expanded value says.
                    rootNode.Expanded = true;
                }
                finally  //Always make sure to turn back on events and GUI
                {
                    Ctrl.EventManager.AllEventsEnabled = true;
                    Ctrl.EndInit();
                }
                //Set the current item to selected
                if (this.AppData.CurFile.CurSel != null)
                {
                    // The selection is found by the hash-code key that DisplayFolder and
                    // DisplayStdItem gave the nodes.
                    itmNode = Ctrl.GetNodeByKey(Convert.ToString(this.AppData.CurFile.CurSel.GetHashCode()));
                }

                //If the selection is null we need to select the root node
                if (itmNode == null)
                {
                    // Falls back to the root when there is no current selection or its node was
                    // not built, for example because the filters hid it.
                    itmNode = rootNode;
                }

                itmNode.Selected = true;
                itmNode.BringIntoView();
                Ctrl.ActiveNode = itmNode;
            }
            finally
            {
                Ctrl.EndUpdate();
            }
        }

        //Updates the status display when an item is changed status wise
        public bool UpdateStatusDisplay(UltraTree Ctrl, UltraTreeNode ANode)
        {
            // Returns true when the node is still in the tree after the refresh and false when it
            // was removed because the filters now hide it. A null node, reached above the top
            // level, returns true.
            bool retVal;

            ProgressBmp bmp = null;
            bool bProcedeRefresh;

            StdItem Item = null;
            UltraTreeNode parentNode = null;
            UltraTreeNode newNode = null;

            BasicItem itm = null;
            Item = null;
            parentNode = null;
            newNode = null;
            BranchStats stats = default(BranchStats);
            Bitmap oldProgressBmp = null;
            Bitmap oldCheckBoxBmp = null;
            if (ANode == null)
            {
                retVal = true;
            }
            else
            {
                // Folder nodes only get their stats text refreshed. They return without recursing,
                // so the upward refresh from a standard item stops at its first folder ancestor.
                itm = (BasicItem)ANode.Tag;
                if (itm.Type != ItemType.Standard)
                {
                    //Update the item stats
                    if (this.AppData.CurFile.ShowStat && itm.Count > 0 && this.AppData.CurFile.View == ViewType.DefaultView)
                    {
                        this.DisplayItemStats(itm, ANode);
                    }

                    retVal = true;
                }
                else
                {
                    // The parent is read before any removal because ANode.Parent cannot be read
                    // usefully once the node is out of the tree.
                    Item = (StdItem)ANode.Tag;
                    parentNode = ANode.Parent;
                    bProcedeRefresh = true;

                    //Check if this item should be removed from the display
                    if (!this.ShouldItemShown(Item))
                    {
                        // The replacement selection is tried in order: previous visible node,
                        // parent, next visible node, then the first top-level node.
                        newNode = ANode.PrevVisibleNode;

                        if (newNode == null)
                        {
                            newNode = ANode.Parent;
                        }

                        if (newNode == null)
                        {
                            newNode = ANode.NextVisibleNode;
                        }

                        if (newNode == null)
                        {
                            // Reached only when the removed node has no visible neighbours and no
                            // parent.
                            newNode = Ctrl.Nodes[0];
                        }

                        //Remove the node
                        ANode.Remove();

                        //Select the given node
                        newNode.Selected = true;
                        // Selecting and activating the replacement keeps a live node active once
                        // ANode has been removed.
                        Ctrl.ActiveNode = newNode;
                        newNode.BringIntoView(true);

                        //No need for futher refresshing
                        bProcedeRefresh = false;
                    }
                    else //Otherwise we refresh the displayed item information
                    {
                        //Change the key
                        ANode.Key = Convert.ToString(Item.GetHashCode());

                        //Update the item stats
                        if (this.AppData.CurFile.ShowStat && Item.Count > 0 && this.AppData.CurFile.View == ViewType.DefaultView)
                        {
                            this.DisplayItemStats(Item, ANode);
                        }

                        //The status type
                        ANode.Override.ResetNodeAppearance();

                        //if it's a progress bar we add the appropiate icon
                        if (Item.StatusType == StatusDisplayType.ProgressBar)
                        {
                            // The status image is replaced in slot 0 rather than re-added. This
                            // relies on the status image being the first left image, which is the
                            // order DisplayStdItem and UpdateStdItem add them in.
                            bmp = new ProgressBmp(this.AppData.Icons.GetProgressIcon(Item.AutoStatus),
                                Item.Progress, this.AppData.AppConf);
                            bmp.Generate();
                            // The bitmap being replaced is disposed once the new one is in place.
                            oldProgressBmp = (Bitmap)ANode.LeftImages[0];
                            ANode.LeftImages[0] = bmp.ProgressBitmap;
                            if (oldProgressBmp != null)
                            {
                                oldProgressBmp.Dispose();
                            }
                        }
                        // An automatic checkbox is also held as an image in slot 0. A manual
                        // checkbox is a node style and is not touched here.
                        if (Item.StatusType == StatusDisplayType.CheckBox && Item.AutoStatus)
                        {
                            oldCheckBoxBmp = (Bitmap)ANode.LeftImages[0];
                            ANode.LeftImages[0] = AppData.Icons.GetAutoCheckBox(Item.Progress);
                            if (oldCheckBoxBmp != null)
                            {
                                oldCheckBoxBmp.Dispose();
                            }
                           
                        }
                        //Italic
                        if (Item.Italic)
                        {
                            ANode.Override.NodeAppearance.FontData.Italic = DefaultableBoolean.True;
                        }

                        //bold
                        if (Item.Bold)
                        {
                            ANode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                        }

                        //the strike out
                        if (Item.Progress == 100 && !this.AppData.AppConf.UseNormFont)
                        {
                            // Strikeout marks finished items unless the settings ask for the
                            // normal font.
                            ANode.Override.NodeAppearance.FontData.Strikeout = DefaultableBoolean.True;
                        }

                        //text colour
                        if (Item.TextColour != BasicItem.DefaultColour)
                        {
                            // With the Windows7 list style the selected look takes the text colour
                            // as its background, and a contrasting colour for the text so it stays
                            // readable.
                            ANode.Override.NodeAppearance.ForeColor = Item.TextColour;
                            if (this.AppData.AppConf.ListStyle == ListStyles.Windows7)
                            {
                                ANode.Override.SelectedNodeAppearance.BackColor = ANode.Override.NodeAppearance.ForeColor;
                                ANode.Override.SelectedNodeAppearance.ForeColor = ColourHelper.ContrastColour(ANode.Override.NodeAppearance.ForeColor);
                            }
                        }

                        // This runs after the custom colour, so the gray colour for finished items
                        // overrides it.
                        if (Item.Progress == 100 && this.AppData.AppConf.UseGrayColour)
                        {
                            ANode.Override.NodeAppearance.ForeColor = SystemColors.GrayText;
                        }

                        //Number to hide for the expanded state
                        if (this.AppData.CurFile.HideCompleted)
                        {
                            // With completed items hidden, a node whose children are all done is
                            // collapsed. For example Count 3 and CountDone 3 collapses it even if
                            // the item was saved expanded.
                            stats = Item.CalculateStats();

                            if (Item.Count == stats.CountDone)
                            {
                                ANode.Expanded = false;
                            }
                            else
                            {
                                ANode.Expanded = Item.Expanded;
                            }
                        }
                        else
                        {
                            ANode.Expanded = Item.Expanded;
                        }
                    }

                    //Now make sure that the parent node shows the stuff correctly also
                    if (parentNode != null)
                    {
                        // The parent is fetched again through its own parent's collection by
                        // index, or through the top-level collection, and passed back in. A
                        // standard item parent then refreshes and recurses upward in the same way.
                        if (parentNode.Parent != null)
                        {
                            this.UpdateStatusDisplay(Ctrl, parentNode.Parent.Nodes[parentNode.Index]);
                        }
                        else
                        {
                            UpdateStatusDisplay(Ctrl, Ctrl.Nodes[parentNode.Index]);
                        }
                    }

                    // False only when this node was removed; a removed ancestor does not change
                    // this value.
                    retVal = bProcedeRefresh;
                }
            }

            return retVal;
        }

        //Draws the given standard item in the tree
        public UltraTreeNode DisplayStdItem(UltraTree Ctrl, BasicItem AItem, UltraTreeNode Parent, bool bShowChildren, int iInsert)
        {
            // Returns the new node, or null when Standard mode and the filters hide the item; in
            // that case nothing is added and its children are not drawn.
            UltraTreeNode retVal;

            UltraTreeNode itemNode = null;

            StdItem item = null;
            itemNode = null;

            BasicItem itm = null;
            int wTaken;
            IEnumerator r;
            ProgressBmp bmp = null;
            bool bExpanded;

            DueDateBmp dateBmp = null;
            r = null;
            itm = null;
            item = (StdItem)AItem;
            // The filter applies only in Standard mode, so the selection modes show every item.
            if (mForSelection == DisplayModes.Standard && !ShouldItemShown(item))
            {
                retVal = null;
            }
            else
            {
                // The key is the item's hash code as text, which is what DisplayDefaultView,
                // DisplayView and UpdateStatusDisplay rely on.
                itemNode = new UltraTreeNode(Convert.ToString(item.GetHashCode()), item.Name);

                //The item stats
                if (this.AppData.CurFile.ShowStat && item.Count > 0 && this.AppData.CurFile.View == ViewType.DefaultView)
                {
                    this.DisplayItemStats(item, itemNode);
                }

                //so we can see icons along side the checkboxes
                switch (this.mForSelection)
                {
                    // In CheckSelection the checkbox is the node style itself, and the status
                    // images of the default branch are skipped.
                    case DisplayModes.CheckSelection:
                        itemNode.Override.NodeStyle = NodeStyle.CheckBox;
                        break;
                    case DisplayModes.ItemSelection:
                        itemNode.Override.NodeStyle = NodeStyle.Standard;
                        break;
                    // Status images are added first so that they sit in slot 0, ahead of the item
                    // icon.
                    default:
                        //The status type
                        //if it's a progress bar we add the appropiate icon
                        if (item.StatusType == StatusDisplayType.ProgressBar)
                        {
                            bmp = new ProgressBmp(this.AppData.Icons.GetProgressIcon(item.AutoStatus), item.Progress, this.AppData.AppConf);
                            bmp.Generate();
                            itemNode.LeftImages.Add(bmp.ProgressBitmap);
                        }

                        if (item.StatusType == StatusDisplayType.CheckBox && item.AutoStatus)
                        {
                            itemNode.LeftImages.Add(AppData.Icons.GetAutoCheckBox(item.Progress));
                        }

                        // A manual checkbox uses the node's own checked state. It is checked only
                        // at progress 100; any other value shows unchecked.
                        if (item.StatusType == StatusDisplayType.CheckBox && !item.AutoStatus)
                        {
                            itemNode.Override.NodeStyle = NodeStyle.CheckBox;
                            if (item.Progress == 100)
                            {
                                itemNode.CheckedState = CheckState.Checked;
                            }
                            else
                            {
                                itemNode.CheckedState = CheckState.Unchecked;
                            }
                        }
                        break;
                }

                //Add the icon
                if (item.ShowIcon)
                {
                    // The item icon follows any status image and takes the item's links into
                    // account.
                    itemNode.LeftImages.Add(AppData.Icons.GetSmallIconEx(Convert.ToString(item.Icon), item.HasLinks()));
                }

                //Check if it is italic                
                if (item.Italic)
                {
                    itemNode.Override.NodeAppearance.FontData.Italic = DefaultableBoolean.True;
                }

                //Check if it is bold
                if (item.Bold)
                {
                    itemNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                }

                //Check if it should be striked through
                if (item.Progress == 100 && !this.AppData.AppConf.UseNormFont)
                {
                    itemNode.Override.NodeAppearance.FontData.Strikeout = DefaultableBoolean.True;
                }

                //Check the text colour
                if (item.TextColour != BasicItem.DefaultColour)
                {
                    itemNode.Override.NodeAppearance.ForeColor = item.TextColour;
                    if (this.AppData.AppConf.ListStyle == ListStyles.Windows7)
                    {
                        itemNode.Override.SelectedNodeAppearance.BackColor = itemNode.Override.NodeAppearance.ForeColor;
                        itemNode.Override.SelectedNodeAppearance.ForeColor = ColourHelper.ContrastColour(itemNode.Override.NodeAppearance.ForeColor);
                    }
                }

                if (item.Progress == 100 && this.AppData.AppConf.UseGrayColour)
                {
                    itemNode.Override.NodeAppearance.ForeColor = SystemColors.GrayText;
                }

                //Priority
                if (this.AppData.CurFile.ShowPriority)
                {
                    // Right images are added in a fixed order: priority first, then due date.
                    itemNode.RightImages.Add(PriorityBmp.Generate(Ctrl.RightImagesSize, item.Priority));
                }

                //Due date
                if (this.AppData.CurFile.ShowDueDate && item.DueDate != DateTime.MinValue)
                {
                    // DateTime.MinValue marks an item without a due date, so no date image is
                    // added for it.
                    dateBmp = new DueDateBmp();
                    itemNode.RightImages.Add(dateBmp.Generate(Ctrl.RightImagesSize, item.DueDate));
                }

                // The Tag is the only link from a node back to its item and is cast back by the
                // update methods.
                itemNode.Tag = item;
                // An iInsert of -1 appends the node; any other value inserts it at that index in
                // the chosen collection.
                if (Parent == null)
                {
                    if (iInsert == -1)
                    {
                        Ctrl.Nodes.Add(itemNode);
                    }
                    else
                    {
                        Ctrl.Nodes.Insert(iInsert, itemNode);
                    }
                }
                else
                {
                    if (iInsert == -1)
                    {
                        Parent.Nodes.Add(itemNode);
                    }
                    else
                    {
                        Parent.Nodes.Insert(iInsert, itemNode);
                    }
                }

                //Set the node as multiline if necessary
                if ((itemNode.Bounds.Width + itemNode.Level * Ctrl.Indent) > Ctrl.ClientRectangle.Width)
                {

                    // Here the width test adds Level times Indent to the node bounds before
                    // comparing with the client width.
                    itemNode.Override.Multiline = DefaultableBoolean.True;
                    itemNode.LeftImagesAlignment = VAlign.Top;

                    //Calculate the size of the label
                    wTaken = CalcMaxLabelWidth(Ctrl, itemNode);

                    // A negative remaining width is clamped to zero before it is used as the label
                    // limit.
                    if (wTaken < 0)
                    {
                        wTaken = 0;
                    }
                    itemNode.Override.MaxLabelWidth = wTaken;
                }

                //Add the children if we need them
                if (bShowChildren)
                {
                    // Children are drawn only when bShowChildren is true; the alternative views
                    // pass false and place descendants themselves.
                    r = item.GetEnumerator();

                    while (r.MoveNext())
                    {
                        itm = (BasicItem)r.Current;
                        // Child folders and standard items recurse with the same flag, so the
                        // whole subtree is built in one call.
                        switch (itm.Type)
                        {
                            case ItemType.ItemFolder:
                                DisplayFolder(Ctrl, itm, itemNode, bShowChildren);
                                break;
                            case ItemType.Standard:
                                DisplayStdItem(Ctrl, itm, itemNode, bShowChildren, -1);
                                break;
                        }
                    }
                }
               

                //Check it's expanded state
                if (this.AppData.CurFile.HideCompleted == true)
                {
                    // The expanded state is set after the children are added. With completed items
                    // hidden, a branch whose children are all done is collapsed.
                    BranchStats stats = item.CalculateStats();

                    if (item.Count == stats.CountDone)
                    {
                        bExpanded = false;
                    }
                    else
                    {
                        bExpanded = item.Expanded;
                    }
                    itemNode.Expanded = bExpanded;
                }
                else
                {
                    itemNode.Expanded = item.Expanded;
                }

                // The node returned is the one already attached to the tree.
                retVal = itemNode;
            }

            //Return the inserted node
            return retVal;
        }

        //Updates the given standard item in the tree
        public bool UpdateStdItem(UltraTree Ctrl, UltraTreeNode ANode)
        {
            // Returns false when the filters now hide the item and its node has been removed, and
            // true after a full in-place rebuild. The Tag must hold a StdItem or the cast below
            // throws.
            bool retVal;

            StdItem item = null;
            UltraTreeNode tempNode = null;
            ProgressBmp progressBitmap = null;
            DueDateBmp dueBitmap = null;

            // The item is taken from the node Tag set by DisplayStdItem.
            item = (StdItem)ANode.Tag;

            if (!this.ShouldItemShown(item))
            {
                //Make sure that the parent node shows the stuff correctly also
                if (!this.UpdateStatusDisplay(Ctrl, ANode.Parent))
                {
                    // If refreshing the parent removed the parent, ANode went with it, so there is
                    // nothing left to remove or select.
                    retVal = false;
                    return retVal;
                }

                // The same fallback order as UpdateStatusDisplay: previous visible node, parent,
                // next visible node, first top-level node.
                tempNode = ANode.PrevVisibleNode;

                if (tempNode == null)
                {
                    tempNode = ANode.Parent;
                }

                if (tempNode == null)
                {
                    tempNode = ANode.NextVisibleNode;
                }

                if (tempNode == null)
                {
                    // Reached only when the node has no visible neighbours and no parent.
                    tempNode = Ctrl.Nodes[0];
                }

                //Remove the node
                ANode.Remove();

                //Select the given node
                tempNode.Selected = true;
                Ctrl.ActiveNode = tempNode;
                tempNode.BringIntoView(true);

                //No need for futher refresshing
                retVal = false;
            }
            else
            {
                // The rebuild happens inside BeginUpdate, and EndUpdate runs in the finally even
                // if a step throws.
                Ctrl.BeginUpdate();
                try
                {
                    // Images are cleared and rebuilt in display order: status image first, then
                    // the item icon on the left; priority and due date on the right. Each was
                    // made for this node, so the old ones are disposed.
                    foreach (Image OldImage in ANode.LeftImages)
                        OldImage.Dispose();
                    foreach (Image OldImage in ANode.RightImages)
                        OldImage.Dispose();
                    ANode.LeftImages.Clear();
                    ANode.RightImages.Clear();

                    //Change the key
                    ANode.Key = Convert.ToString(item.GetHashCode());
                    // The text is reset to the bare name, so the stats suffix added below is
                    // written from scratch each time and never accumulates.
                    ANode.Text = item.Name;

                    //And refresh the item
                    ANode.Override.ResetNodeAppearance();
                    // The style is reset to Standard first, so an item that stopped being a manual
                    // checkbox loses the checkbox.
                    ANode.Override.NodeStyle = NodeStyle.Standard;

                    //The item stats
                    if (this.AppData.CurFile.ShowStat && item.Count > 0 && this.AppData.CurFile.View == ViewType.DefaultView)
                    {
                        this.DisplayItemStats(item, ANode);
                    }

                    //The status type
                    //if it's a progress bar we add the appropiate icon
                    if (item.StatusType == StatusDisplayType.ProgressBar)
                    {
                        progressBitmap = new ProgressBmp(AppData.Icons.GetProgressIcon(item.AutoStatus), item.Progress, AppData.AppConf);
                        progressBitmap.Generate();
                        ANode.LeftImages.Add(progressBitmap.ProgressBitmap);
                        ANode.Override.NodeStyle = NodeStyle.Standard;
                    }

                    if (item.StatusType == StatusDisplayType.CheckBox && item.AutoStatus)
                    {
                        ANode.LeftImages.Add(AppData.Icons.GetAutoCheckBox(item.Progress));
                        ANode.Override.NodeStyle = NodeStyle.Standard;
                    }

                    // A manual checkbox is switched on and given its state between BeginInit and
                    // EndInit.
                    if ((item.StatusType == StatusDisplayType.CheckBox && !item.AutoStatus))
                    {
                        try
                        {
                            Ctrl.BeginInit();
                            ANode.Override.NodeStyle = NodeStyle.CheckBox;
                            if (item.Progress == 100)
                            {
                                ANode.CheckedState = CheckState.Checked;
                            }
                            else
                            {
                                ANode.CheckedState = CheckState.Unchecked;
                            }
                        }
                        finally
                        {
                            Ctrl.EndInit();
                        }
                    }

                    //The icon
                    if (item.ShowIcon)
                    {
                        // The icon is added after the status image, keeping the status image in
                        // slot 0 as UpdateStatusDisplay expects.
                        ANode.LeftImages.Add(AppData.Icons.GetSmallIconEx(Convert.ToString(item.Icon), item.HasLinks()));
                    }

                    //Italic
                    if (item.Italic)
                    {
                        ANode.Override.NodeAppearance.FontData.Italic = DefaultableBoolean.True;
                    }

                    //bold
                    if (item.Bold)
                    {
                        ANode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                    }

                    //the strike out
                    if (item.Progress == 100 && !this.AppData.AppConf.UseNormFont)
                    {
                        ANode.Override.NodeAppearance.FontData.Strikeout = DefaultableBoolean.True;
                    }

                    //text colour
                    if (item.TextColour != BasicItem.DefaultColour)
                    {
                        ANode.Override.NodeAppearance.ForeColor = item.TextColour;
                        if (this.AppData.AppConf.ListStyle == ListStyles.Windows7)
                        {
                            ANode.Override.SelectedNodeAppearance.BackColor = ANode.Override.NodeAppearance.ForeColor;
                            ANode.Override.SelectedNodeAppearance.ForeColor = ColourHelper.ContrastColour(ANode.Override.NodeAppearance.ForeColor);
                        }
                    }

                    if (item.Progress == 100 && this.AppData.AppConf.UseGrayColour)
                    {
                        ANode.Override.NodeAppearance.ForeColor = SystemColors.GrayText;
                    }

                    //Priority
                    if (this.AppData.CurFile.ShowPriority)
                    {
                        ANode.RightImages.Add(PriorityBmp.Generate(Ctrl.RightImagesSize, item.Priority));
                    }


                    //Due date
                    if (this.AppData.CurFile.ShowDueDate && item.DueDate != DateTime.MinValue)
                    {
                        dueBitmap = new DueDateBmp();

                        ANode.RightImages.Add(dueBitmap.Generate(Ctrl.RightImagesSize, item.DueDate));
                    }

                    //Set the node as multiline if necessary
                    if ((ANode.Bounds.Width + ANode.Level * Ctrl.Indent) > Ctrl.ClientRectangle.Width)
                    {
                        // When the node is too wide it becomes multiline, with its left images
                        // aligned to the top.
                        ANode.Override.Multiline = DefaultableBoolean.True;
                        ANode.LeftImagesAlignment = VAlign.Top;

                        //Calculate the size of the label
                        int maxLabelWidth;
                        maxLabelWidth = CalcMaxLabelWidth(Ctrl, ANode);
                
                        if (maxLabelWidth < 0)
                        {
                            maxLabelWidth = 0;
                        }
                        ANode.Override.MaxLabelWidth = maxLabelWidth;
                    }

                    // Expansion follows the same rule as DisplayStdItem: with completed items
                    // hidden, a fully done branch is collapsed.
                    BranchStats stats;
                    //Check it's expanded state
                    if (this.AppData.CurFile.HideCompleted == true)
                    {
                        stats = item.CalculateStats();

                        if (item.Count == stats.CountDone)
                        {
                            ANode.Expanded = false;
                        }
                        else
                        {
                            ANode.Expanded = item.Expanded;
                        }
                    }
                    else
                    {
                        ANode.Expanded = item.Expanded;
                    }
                    // The ancestors are refreshed last so that their stats and status reflect this
                    // item's new state.
                    UpdateStatusDisplay(Ctrl, ANode.Parent);

                }
                finally
                {
                    Ctrl.EndUpdate();
                }
                // Only reached when the node stayed in the tree.
                retVal = true;
            }
            return retVal;
        }

        //Just updates the title of the given
        public void UpdateFolderItem(UltraTree Ctrl,UltraTreeNode ANode)
        {
            FolderItem item = null;

            // The cast requires a FolderItem in the Tag; only the key and caption are refreshed,
            // not the icon or the stats.
            item = (FolderItem)ANode.Tag;
            // The key is recomputed from the item's hash so later selection lookups by
            // CurSel.GetHashCode() still find this node.
            ANode.Key = Convert.ToString(item.GetHashCode());
            ANode.Text = item.Name;
        }

        //Recalculates the label widths of the multiline nodes
        public static void RecalcMultilineNodes(UltraTree Ctrl, NodeEnumerator Iter)
        {
            // Called with an enumerator over a node collection; walks every node below it depth
            // first.
            UltraTreeNode node = null;
            int wTaken;

            // Run over the whole tree, this recomputes label widths for the current client width.
            while (Iter.MoveNext())
            {
                node = Iter.Current;

                // A node wider than the client area is switched to multiline with top-aligned
                // images.
                if (node.Bounds.Width > Ctrl.ClientRectangle.Width)
                {
                    node.Override.Multiline = DefaultableBoolean.True;
                    node.LeftImagesAlignment = VAlign.Top;

                    //Calculate the size of the label
                    wTaken = CalcMaxLabelWidth(Ctrl, node);

                    if (wTaken < 0)
                    {
                        wTaken = 0;
                    }
                    node.Override.MaxLabelWidth = wTaken;
                }
                else if (node.MultilineResolved)
                {
                    // A node that already resolves to multiline but now fits only gets its width
                    // limit recomputed; multiline is never switched back off here.
                    wTaken = CalcMaxLabelWidth(Ctrl, node);

                    if (wTaken < 0)
                    {
                        wTaken = 0;
                    }
                    node.Override.MaxLabelWidth = wTaken;
                }

                //Process the children
                if (node.HasNodes)
                {
                    // Recursion passes a fresh enumerator over the children, so every level is
                    // visited.
                    RecalcMultilineNodes(Ctrl, node.Nodes.GetEnumerator());
                }
            }
        }

        //Updates all the items of the given branch
        public void UpdateBranch(UltraTree Ctrl, UltraTreeNode Parent, bool bRecursive)
        {
            // Refreshes each child of Parent through UpdateStdItem and, when bRecursive is set,
            // the children of each child that stays in the tree.
            NodeEnumerator nEnum = null;

            nEnum = Parent.Nodes.GetEnumerator();
            while (nEnum.MoveNext())
            {
                // Every child is passed on as a standard item. A node the filter removes is out of
                // the tree, and its branch is not walked.
                if (!UpdateStdItem(Ctrl, nEnum.Current))
                    continue;

                // Recursion starts from the child that was just refreshed.
                if (bRecursive)
                {
                    UpdateBranch(Ctrl, nEnum.Current, bRecursive);
                }
            }
        }

        //Displays the list in the given alternative view
        public void DisplayAltView(UltraTree Ctrl, BasicItem Parent, ViewType GrpType)
        {
            // Builds an alternative view from the direct children of Parent only, with the groups
            // at the top level of the control and no root folder node.
            StdItem Item = null;
            UltraTreeNode[] Nodes = null;
            int i;
            List<UltraTreeNode> colEmpty;

            Nodes = null;
            colEmpty = null;

            //Turn off events and hide updates
            Ctrl.BeginUpdate();
            // The nodes are cleared before BeginInit here; the events are switched off after that
            // and back on in the finally.
            try
            {
                Ctrl.Nodes.Clear();
                Ctrl.BeginInit();
                Ctrl.EventManager.AllEventsEnabled = false;
                try
                {
                    IEnumerator r;
                    // Only the direct children are read and each is cast to StdItem, so nested
                    // items are not placed and a non-standard child makes the cast throw.
                    r = Parent.GetEnumerator();

                    while (r.MoveNext())
                    {
                        // Each item is drawn without children under the group node for its value.
                        Item = (StdItem)r.Current;

                        //Draw the item where it should go
                        this.DisplayStdItem(Ctrl, Item, GetAltParentFolder(Ctrl, Item, Ctrl.Nodes, GrpType), false, -1);

                    }

                    // The array is sized to the number of groups present before the empty groups
                    // are removed.
                    Nodes = new UltraTreeNode[Ctrl.Nodes.Count];
                    i = 0;

                    //Array to store the empty folders in
                    colEmpty = new System.Collections.Generic.List<UltraTreeNode>();

                    foreach (UltraTreeNode tNode in Ctrl.Nodes)
                    {
                        // A group is empty when every item placed in it was hidden by the filters,
                        // because the group is created before DisplayStdItem checks the filter.
                        if (tNode.Nodes.Count == 0)
                        {
                            //Empty folder so add it to the empty collection
                            colEmpty.Add(tNode);
                        }
                        Nodes[i] = tNode;
                        i = i + 1;
                    }

                    // Groups are ordered by NonDefSortComparer for this view type and the file's
                    // ascending flag.
                    System.Array.Sort(Nodes, new NonDefSortComparer(GrpType,
                        this.AppData.CurFile.OtherSortAsc));

                    // Clearing and re-adding in array order is how the sorted order reaches the
                    // control.
                    Ctrl.Nodes.Clear();
                    Ctrl.Nodes.AddRange(Nodes);


                    foreach (UltraTreeNode tmpNewFolder in Ctrl.Nodes)
                    {
                        // The items inside each group are sorted with ItemComparer using the
                        // file's chosen sort field and direction.
                        Nodes = new UltraTreeNode[tmpNewFolder.Nodes.Count];
                        i = 0;

                        foreach (UltraTreeNode itmNode in tmpNewFolder.Nodes)
                        {
                            Nodes[i] = itmNode;
                            i = i + 1;
                        }

                        // Sorting and re-adding happen before the empty groups are removed;
                        // removal only needs the node references gathered earlier.
                        Array.Sort(Nodes, new ItemComparer(this.AppData.CurFile.OtherSort,
                            this.AppData.CurFile.OtherSortAsc));

                        tmpNewFolder.Nodes.Clear();
                        tmpNewFolder.Nodes.AddRange(Nodes);
                    }

                    //Remove the empty folders
                    foreach (UltraTreeNode node in colEmpty)
                    {
                        node.Remove();
                    }
                }


                finally
                {
                    Ctrl.EventManager.AllEventsEnabled = true;
                    Ctrl.EndInit();
                }
                // The first group is selected if any remain; the current selection is not looked
                // up in this view.
                if (Ctrl.Nodes.Count > 0)
                {
                    Ctrl.Nodes[0].Selected = true;
                    Ctrl.ActiveNode = Ctrl.Nodes[0];
                }
            }
            finally
            {
                Ctrl.EndUpdate();
            }
        }

        //Displays the list in the given alternative view
        public void DisplayView(UltraTree Ctrl, ViewType GrpType)
        {
            // Builds an alternative view for the whole file under a root folder node, then
            // restores the current selection.
            UltraTreeNode rootNode = null;

            UltraTreeNode[] Nodes = null;
            int i;
            List<UltraTreeNode> colEmpty;

            Nodes = null;
            colEmpty = null;
            UltraTreeNode tempNode = null;

            //Turn off event handling and gui refresshes
            Ctrl.BeginUpdate();
            try
            {
                Ctrl.BeginInit();
                Ctrl.EventManager.AllEventsEnabled = false;
                try
                {
                    Ctrl.Nodes.Clear();

                    // The root folder node is built without children; ProcessViewBranch fills it
                    // with group nodes instead.
                    rootNode = this.DisplayFolder(Ctrl, this.AppData.CurFile.Root, null, false);

                    // Recursive placement flattens every level of the file into the groups.
                    this.ProcessViewBranch(Ctrl, GrpType, this.AppData.CurFile.Root, rootNode, true);

                    // The root is expanded so that the groups are visible.
                    rootNode.Expanded = true;

                    // The groups are copied into an array so they can be sorted and re-added in
                    // order.
                    Nodes = new UltraTreeNode[rootNode.Nodes.Count];
                    i = 0;

                    //Array to store the empty folders in
                    colEmpty = new System.Collections.Generic.List<UltraTreeNode>();

                    foreach (UltraTreeNode tNode in rootNode.Nodes)
                    {
                        if (tNode.Nodes.Count == 0)
                        {
                            //Empty folder so add it to the empty collection
                            colEmpty.Add(tNode);
                        }
                        Nodes[i] = tNode;
                        i = i + 1;
                    }

                    // Same ordering steps as DisplayAltView: groups by view type, then the items
                    // in each group by the file's sort field, then empty groups removed.
                    Array.Sort(Nodes, new NonDefSortComparer(GrpType, this.AppData.CurFile.OtherSortAsc));

                    rootNode.Nodes.Clear();
                    rootNode.Nodes.AddRange(Nodes);


                    foreach (UltraTreeNode tmpNewFolder in rootNode.Nodes)
                    {
                        Nodes = new UltraTreeNode[tmpNewFolder.Nodes.Count];
                        i = 0;

                        foreach (UltraTreeNode itmNode in tmpNewFolder.Nodes)
                        {
                            Nodes[i] = itmNode;
                            i = i + 1;
                        }

                        Array.Sort(Nodes, new ItemComparer(this.AppData.CurFile.OtherSort, this.AppData.CurFile.OtherSortAsc));

                        tmpNewFolder.Nodes.Clear();
                        tmpNewFolder.Nodes.AddRange(Nodes);
                    }

                    //Remove the empty folders
                    foreach (UltraTreeNode node in colEmpty)
                    {
                        node.Remove();
                    }
                }
                finally
                {
                    Ctrl.EventManager.AllEventsEnabled = true;
                    Ctrl.EndInit();
                }
                if (this.AppData.CurFile.CurSel != null)
                {
                    // The current item is found by its hash-code key; if that fails, or nothing is
                    // selected, the root is used.
                    tempNode = Ctrl.GetNodeByKey(Convert.ToString(this.AppData.CurFile.CurSel.GetHashCode()));
                }

                //If the selection is null we need to select the root node
                if (tempNode == null)
                {
                    tempNode = rootNode;
                }

                tempNode.Selected = true;
                Ctrl.ActiveNode = tempNode;
                tempNode.BringIntoView();
            }
            finally
            {
                Ctrl.EndUpdate();
            }
        }

        //Gets the parent folder in the alternative viewing mode to display the given item in
        public UltraTreeNode GetAltParentFolder(UltraTree Ctrl, StdItem AItem, TreeNodesCollection Nodes, ViewType GrpType)
        {
            // Returns the group node for the item's value under the given view, creating and
            // adding it to Nodes the first time that value is seen.
            string Key = null;
            string Caption = null;
            UltraTreeNode TmpFolder = null;
            ViewFolderItem ViewItm = null;
            AppRes resources = null;
            Key = null;
            Caption = null;
            TmpFolder = null;
            ViewItm = null;

            // The resource lookups below supply the captions for the no-category, no-due-date and
            // priority groups.
            resources = new AppRes();

            switch (GrpType)
            {
                case ViewType.CategoryView:
                    // A null or empty category goes to a single group whose key and caption both
                    // come from the NoCate resource.
                    Key = AItem.Category;
                    if (Key == null || Key.Length == 0)
                    {
                        Key = resources.GetString("NoCate");
                    }

                    Caption = Key;
                    break;
                case ViewType.DueDateView:
                    // Items without a due date all share one group keyed by DateTime.MaxValue in
                    // yyyyMMdd form, with the NoDue caption.
                    if (AItem.DueDate == DateTime.MinValue)
                    {
                        Key = DateTime.MaxValue.ToString("yyyyMMdd");
                        Caption = resources.GetString("NoDue");
                    }
                    else
                    {
                        // Dated items are keyed by day in yyyyMMdd form, so items due on the same
                        // day share a group.
                        Key = AItem.DueDate.ToString("yyyyMMdd");
                        Caption = AItem.DueDate.ToLongDateString();
                    }
                    break;
                case ViewType.PriorityView:
                    // The key uses invariant digits while the caption uses the default ToString,
                    // so a priority of 3 gives key "3" and a caption of the Priority text followed
                    // by " 3".
                    Key = AItem.Priority.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
                    Caption = resources.GetString("Priority") + " " + AItem.Priority.ToString();
                    break;
                case ViewType.ProgressView:
                    // A progress of 40 gives key "40" and caption "40%"; DisplayAltFolder parses
                    // this key back to the number.
                    Key = AItem.Progress.ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
                    Caption = Key + "%";
                    break;
            }

            // The lookup searches the whole control by key, so an existing group is found
            // whichever collection was passed in.
            TmpFolder = Ctrl.GetNodeByKey(Key);
            if (TmpFolder == null)
            {
                // A new group is added to Nodes, which is the top level in DisplayAltView and the
                // root's children in DisplayView.
                TmpFolder = this.DisplayAltFolder(Ctrl, Key, Caption, GrpType);
                Nodes.Add(TmpFolder);

                //Add an alternative view folder item object
                ViewItm = new ViewFolderItem(Caption);
                // The group's Tag records the grouping value; the progress view sets none of these
                // fields.
                switch (GrpType)
                {
                    case ViewType.CategoryView:
                        ViewItm.Category = AItem.Category;
                        break;
                    case ViewType.DueDateView:
                        ViewItm.DueDate = AItem.DueDate;
                        break;
                    case ViewType.PriorityView:
                        ViewItm.Priority = AItem.Priority;
                        break;
                }

                // The Tag is set after the node is already in the collection.
                TmpFolder.Tag = ViewItm;
            }

            return TmpFolder;
        }

        //Sorts the items in the alternative view
        public void ViewSortItems(UltraTree Ctrl)
        {
            // Re-sorts the items inside each group in place, for the DisplayView layout where the
            // groups sit under the single top-level node.
            int i;
            UltraTreeNode[] Nodes = null;
            NodeEnumerator enum1 = null;
            NodeEnumerator enum2 = null;
            Nodes = null;
            IEnumerator r = null;

            i = 0;
            Ctrl.BeginUpdate();
            try
            {
                // Ctrl.Nodes[0] is taken to be the root folder node; its children are the groups.
                enum1 = Ctrl.Nodes[0].Nodes.GetEnumerator();
                while (enum1.MoveNext())
                {
                    enum2 = enum1.Current.Nodes.GetEnumerator();

                    // The items of the current group are copied out so they can be sorted.
                    Nodes = new UltraTreeNode[enum1.Current.Nodes.Count];
                    i = 0;

                    while (enum2.MoveNext())
                    {
                        Nodes[i] = enum2.Current;
                        i = i + 1;
                    }

                    // Ordering uses the file's current sort field and direction.
                    Array.Sort(Nodes, new ItemComparer(this.AppData.CurFile.OtherSort, this.AppData.CurFile.OtherSortAsc));

                    i = 0;
                    // The enumerator only drives the loop; positions are taken from the index i.
                    r = Nodes.GetEnumerator();

                    //put the items in their new sorted place
                    while (r.MoveNext())
                    {
                        // Each node in sorted order is moved to index i of its group, so after the
                        // loop the group order matches the array.
                        Nodes[i].Reposition(enum1.Current.Nodes, i);
                        i = i + 1;
                    }
                }

            }
            finally
            { Ctrl.EndUpdate(); }
        }

        //Sorts the folders in the alternative view
        public void ViewSortFolders(UltraTree Ctrl, ViewType GrpType)
        {
            // Re-sorts the groups under the first top-level node in place, using the same comparer
            // as DisplayView; unlike ViewSortItems it does not call BeginUpdate.
            int i;
            UltraTreeNode[] Nodes = null;
            UltraTreeNode folderNode = null;
            Nodes = null;
            NodeEnumerator enum1 = null;
            IEnumerator r = null;

            // Ctrl.Nodes[0] is taken to be the root folder node that DisplayView creates.
            folderNode = Ctrl.Nodes[0];

            Nodes = new UltraTreeNode[folderNode.Nodes.Count];
            enum1 = folderNode.Nodes.GetEnumerator();

            //Save the nodes in an array
            i = 0;
            while (enum1.MoveNext())
            {
                Nodes[i] = enum1.Current;

                i = i + 1;
            }

            //Sort the array
            Array.Sort(Nodes, new NonDefSortComparer(GrpType, this.AppData.CurFile.OtherSortAsc));

            //Put the nodes back where they should be
            i = 0;
            r = Nodes.GetEnumerator();
            while (r.MoveNext())
            {
                // Moving each node to its sorted index leaves the group order matching the sorted
                // array.
                Nodes[i].Reposition(folderNode.Nodes, i);
                i = i + 1;
            }
        }

        //Refreshes the standard item's icon
        public void UpdateStdIcon(UltraTree Ctrl, UltraTreeNode ANode, bool bHasLinks)
        {
            // Rebuilds only the left images and the status style of a standard item node; text,
            // fonts and right images are left as they are.
            StdItem item = null;
            ProgressBmp bmp = null;

            //Only update icons for standard items
            try
            {
                // A node whose Tag is not a StdItem makes the method return without changes.
                item = (StdItem)ANode.Tag;
            }
            catch (InvalidCastException)
            {
                return;
            }
          
            // BeginUpdate pairs with the EndUpdate in the finally below.
            Ctrl.BeginUpdate();

            try
            {
                //Add back the status if it's a progress bar
                ANode.LeftImages.Clear();
                // The style is reset first so that only a manual checkbox ends up with the
                // CheckBox style.
                ANode.Override.NodeStyle = NodeStyle.Standard;

                if (item.StatusType == StatusDisplayType.ProgressBar)
                {
                    bmp = new ProgressBmp(AppData.Icons.GetProgressIcon(item.AutoStatus), item.Progress, AppData.AppConf);
                    bmp.Generate();
                    ANode.LeftImages.Add(bmp.ProgressBitmap);
                    ANode.Override.NodeStyle = NodeStyle.Standard;
                }

                if (item.StatusType == StatusDisplayType.CheckBox && item.AutoStatus)
                {
                    ANode.LeftImages.Add(AppData.Icons.GetAutoCheckBox(item.Progress));
                    ANode.Override.NodeStyle = NodeStyle.Standard;
                }

                if (item.StatusType == StatusDisplayType.CheckBox && !item.AutoStatus)
                {
                    // BeginInit and EndInit bracket the change to checkbox style and checked
                    // state.
                    Ctrl.BeginInit();
                    ANode.Override.NodeStyle = NodeStyle.CheckBox;
                    if (item.Progress == 100)
                    {
                        ANode.CheckedState = CheckState.Checked;
                    }
                    else
                    {
                        ANode.CheckedState = CheckState.Unchecked;
                    }
                    Ctrl.EndInit();
                }

                //The icon
                if (item.ShowIcon)
                {
                    // The caller's bHasLinks is used instead of asking the item, so the icon can
                    // reflect a links state the caller already knows.
                    ANode.LeftImages.Add(AppData.Icons.GetSmallIconEx(Convert.ToString(item.Icon), bHasLinks));
                }
              
            }
            finally
            {
                Ctrl.EndUpdate();
            }        
        }

        //Displays item stats for the given item that is visible on the given node
        public void DisplayItemStats(BasicItem AItem, UltraTreeNode ANode)
        {
            StringBuilder nodeText = null;
            // The stats are recomputed from the item on each call.
            BranchStats Stats = AItem.CalculateStats();

            nodeText = new StringBuilder(AItem.Name);
            // The text is rebuilt from the bare name, so for a name "Tasks" with 2 not started, 1
            // in progress and 4 done it becomes "Tasks[2,1,4]", and repeated calls do not stack
            // suffixes.
            nodeText.AppendFormat("[{0},{1},{2}]", Stats.CountNotStarted, Stats.CountInProgress, Stats.CountDone);
            ANode.Text = nodeText.ToString();
        }
    }
}
