/*
 * Event handlers that connect the main window's toolbar, tree, link view, name box, dock panes and
 * find dialog to the note file's items. Form load builds the UI while a background thread runs
 * LoadSlowItems, joins that thread, then opens a file. Tree selection works in two halves:
 * BeforeSelect saves the note and links of the item being left, and AfterSelect loads the new item
 * and updates the status bar, history and navigation bar. The shared flag bNoToolClick mutes the
 * toolbar click and value handlers while menus are refreshed or tool states are set in code.
 * NameBox.Tag holds the node being renamed and is null when no rename is pending.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Media;

using CP.Window.Forms;
using RichTextSupport;
using Microsoft.Win32;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.UltraWinNavigationBar;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;



namespace TreNotes
{
	internal partial class MainForm : System.Windows.Forms.Form, IMessageFilter
	{
		private void BarMgr_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// bNoToolClick is set while BeforeToolDropdown refreshes menus and while pane close
			// buttons sync their state buttons, so tool events raised by that code are ignored
			// here.
			if ( bNoToolClick )
				return;

			// Any toolbar click abandons an in-progress rename; clearing Tag first stops
			// NameBox_Leave from calling RenameItem when the box loses focus.
			if ( NameBox.Visible )
			{
				NameBox.Tag = null;
				NameBox.Visible = false;
			}

			// The key goes to every menu handler in turn; the dispatch does not stop after one of
			// them acts on it.
			OnFileMenu(e.Tool.Key);
			OnItemMenu(e.Tool.Key);
			OnProgressMenu(e.Tool.Key);
			OnLinksMenu(e.Tool.Key);
			OnEditMenu(e.Tool.Key);
			OnToolsMenu(e.Tool.Key);
			OnOrderMenu(e.Tool.Key);
			OnHelpMenu(e.Tool.Key);
			OnViewMenu(e.Tool.Key);
			OnAltTreeMenu(e.Tool.Key);
			OnShortcutKey(e.Tool.Key);
			OnHistoryMenu(e.Tool.Key);
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
			ValueList 		vlTmp = null;
			int				i;
			string[]		asp;
			Font			ft = null;
			Thread			thSlow = null;
			IntPtr			hWnd;
			UltraDesktopAlertShowWindowInfo		adsw = null;
            Icon icoPage;

            // create thread to load slow parts in the background while displaying the UI
            Cursor.Current = Cursors.WaitCursor;
			// LoadSlowItems runs at the same time as the UI setup below; the Join further down is
			// the point after which its work is finished.
			thSlow = new Thread(new ThreadStart(this.LoadSlowItems));
			thSlow.Start();

			// subclass this form for IMessage filtering
			Application.AddMessageFilter(this);

			// load button layout
			LoadToolbarLayout();

			// load panel dock layout
			LoadDockLayout();

			// priority list
			vlTmp = new ValueList(0);
			vlTmp.MaxDropDownItems = 10;
			// Priorities run from 1 to MaxPriority (20). The dropdown shows 10 at a time and scrolls
			// for the rest.
			for (i = 1; i <= Globals.MaxPriority; i++)
			{
				vlTmp.ValueListItems.Add(i);
			}
			((ComboBoxTool)BarMgr.Tools["Priority"]).ValueList = vlTmp; 
	
			// The tree font is 8 points above the configured size, so a FontSize of 2 gives a 10
			// point font.
			ft = new Font("Microsoft Sans Serif", Convert.ToSingle(AppConf.FontSize + 8), 
				AppConf.Bold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
			MainTree.Font = ft;
            AltTree.Font = ft;

			// calculate item icon size
            Size imageSize = DueDateBmp.GetDueDateSize(MainTree.Handle);
            // The right-hand image area of each tree is sized from that tree's own window handle,
            // so each tree gets its own measurement.
            MainTree.RightImagesSize = imageSize;

            imageSize = DueDateBmp.GetDueDateSize(AltTree.Handle);
            AltTree.RightImagesSize = imageSize;

            // set default tree structure
			SetListStyle();

			//
			NoteBox.AllowDrop = true;
			hWnd = NoteBox.Handle;
			// NoteSup wraps the note box's native handle, so it needs the handle created by
			// reading NoteBox.Handle just above.
			NoteSup = new RichTextControl(hWnd);
			NoteSup.SetControlFont(AppData.AppConf.NoteDefFontName, AppData.AppConf.NoteDefFontSize);

			// initialize inker
			if ( AppData.InkCtrlLoaded )
			{
				hWnd = this.Handle;
				DataFile.CreateInkCtrl(hInst, hWnd);
			}

			// loading item templates
			AppData.Templates = new ItemTemplates();
			AppData.Templates.Load(AppData.AppConf.TemplateFilename);

			// wait for thread to complete its task
			thSlow.Join();
			// ItemDlg is created and the splash closed only after the background load has joined.
			ItemDlg = new ItemForm(AppData);

			// close splash
			AppSplash.Close();
			
			// load here so main form appear sooner
			// otherwise user will think nothing is happening

			asp = Environment.GetCommandLineArgs();

			// Element 0 of the command-line array is the program path, so asp[1] is the first
			// argument; a file named there wins over the last opened file, and any failed load
			// falls back to a new default file.
			if ( asp.Length > 1 )
			{
				if ( LoadFile(asp[1]) == false )
				{
					NewDefaultFile();
				}
			}
			else
			{
				if ( AppConf.LastFile != null)
				{
					if ( LoadFile(AppConf.LastFile) == false )
					{
						NewDefaultFile();
					}
				}
				else
				{
					NewDefaultFile();
				}
			}

            // install tree custom draw filter
            MainTree.DrawFilter = TreeFilter;

			// initialize timed save feature
			if ( AppData.AppConf.TimedSaveTime > 0 )
			{
				// TimedSaveTime is a count of minutes; a value of 15 gives a 15 minute span, and 0
				// or less turns timed saving off.
				TimeSpan ts = new TimeSpan(0, AppData.AppConf.TimedSaveTime, 0);
				TimedSave = new TimedCheck(ts);
			}

            // create find/replace dialog
            FindDlg = new FindReplaceDialog();
            // Find Next and dialog close are handled by FindDlg_FindNext and
            // FindDlg_DialogTerminate below.
            FindDlg.FindNext += new EventHandler(this.FindDlg_FindNext);
            FindDlg.DialogTerminate += new EventHandler(this.FindDlg_DialogTerminate);

            // set tree line
            ToggleTreeLines();

            // set app props
            TopMost = AppData.AppConf.AppTopMost;

            if (AppData.AppConf.AppTransparent == true)
            {
                // Transparency is a percentage, so 80 gives an opacity of 0.8.
                Opacity = AppData.AppConf.Transparency / 100d;
            }
            else
            {
                Opacity = 1;
            }

            // register hotkey
            GlobalHotKey.Register(10001, AppConf.HotkeyModifier, AppConf.HotkeyCode);

            // backup reminder
            if (AppData.AppConf.BackupReminder == true)
            {
                DateTime Today = DateTime.Today;

                // The reminder shows only on the first day of a month, and only if the last
                // backup-alert close is earlier than today.
                if (Today.Day == 1)
                {
                    if (AppData.AppConf.LastBackupClose < Today)
                    {
                        adsw = new UltraDesktopAlertShowWindowInfo("Backup Reminder", "Please make regular backup of all TreNotes files for safety purposes. Backup files to a folder or to external media for extra safety.");
                        adsw.Screen = Screen.FromPoint(this.Location);
                        adsw.ScreenPosition = ScreenPosition.BottomRight;
                        adsw.FooterText = "Options";
                        adsw.Sound = SystemSounds.Exclamation;
                        icoPage = new Icon(Path.Combine(Application.StartupPath, "Backup.ico"));
                        adsw.Image = icoPage.ToBitmap();
                        BackupAlert.Show(adsw);
                    }
                }
            }

            //
            Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Checking a node marks its item fully done and unchecking resets it, then the selection
		/// is restored to the updated item.
		/// </summary>
		private void MainTree_AfterCheck(object sender, NodeEventArgs e)
		{
			UltraTreeNode		NewSel = null;
			StdItem				SItem;
			UltraTreeNode		ParentNode;
            int hash;

            // update progress
            SItem = (StdItem)e.TreeNode.Tag;
            int nProg = 0;

            if (e.TreeNode.CheckedState == System.Windows.Forms.CheckState.Checked)
            {
                // Only the Checked state gives 100; unchecked and indeterminate both give 0.
                nProg = 100;
            }
            else
            {
                nProg = 0;
            }

            SItem.Progress = (short)nProg;
            // The parent is captured before UpdateItem, which is then used as the fallback
            // selection if the item's node cannot be found afterwards.
            ParentNode = e.TreeNode.Parent;
			UpdateItem(SItem, e.TreeNode.Key, UpdateTypes.ProgressUpdate);

			// select the new node
			hash = SItem.GetHashCode();
			// Nodes are looked up by the string form of the item's hash code; if none matches, the
			// parent and then the root are selected instead.
			NewSel = MainTree.GetNodeByKey(hash.ToString());
            if ((NewSel == null) && (ParentNode != null))
            {
                NewSel = ParentNode;
            }
            else if (NewSel == null)
            {
                NewSel = hMainTree.GetRoot();
            }

            if (NewSel != null)
            {
                hMainTree.SelectNode(NewSel);
            }
        }

        /// <summary>
        /// Left-clicks on a progress-bar image open the Progress popup; right-clicks on a node
        /// select it and open the item context menu.
        /// </summary>
        private void MainTree_MouseDown(object sender, MouseEventArgs e)
        {
            UltraTreeNode Sel = null;
            Point Pos;
            int iLeft, iCheckWidth;
            StdItem SItem;
            BasicItem Item = null;
            PopupMenuTool tlPop;

            SItem = null;
            Pos = new Point(0, 0);
            tlPop = null;

            // check if clicking on this node or after the text
            Sel = hMainTree.GetSelectedNode();

            if ((e.Button == MouseButtons.Left)
                && (Sel.Override.NodeStyle == NodeStyle.CheckBox))
            {
                // no LeftImage is shown if the checkbox is enabled
                return;
            }

            Item = (BasicItem)Sel.Tag;

            // check if clicking on the percentage bar
            if (e.Button == MouseButtons.Left
                && Item.Type == ItemType.Standard)
            {
                SItem = (StdItem)Item;

                // Only items with manual status shown as a progress bar react to clicks on the
                // left image.
                if ((SItem.AutoStatus == false)
                    && (SItem.StatusType == StatusDisplayType.ProgressBar))
                {
                    if (Sel.NodeStyleResolved == NodeStyle.CheckBox)
                    {
                        iCheckWidth = 16;
                    }
                    else
                    {
                        iCheckWidth = 0;
                    }

                    // The image's horizontal span starts after the indent for the node's level
                    // plus any checkbox; at level 2 with an indent of 20 and a checkbox, it starts
                    // at 56 and runs for the left image width.
                    iLeft = Sel.Level * MainTree.Indent + iCheckWidth;

                    int iRight;
                    
                    iRight = iLeft + MainTree.LeftImagesSize.Width;

                    if ((e.X >= iLeft) && (e.X <= iRight)
                        && (e.Y >= Sel.Bounds.Top) && (e.Y < Sel.Bounds.Bottom))
                    {
                        // pops up the list of percentages
                        tlPop = (PopupMenuTool)BarMgr.Tools["Progress"];

                        // calculate the pop up location
                        Pos = new Point(iLeft, Sel.Bounds.Y + MainTree.LeftImagesSize.Height);
                        // The popup position is worked out in tree coordinates just below the
                        // image, then turned into screen coordinates for ShowPopup.
                        Pos = MainTree.PointToScreen(Pos);

                        // show the menu
                        ActiveTree = MainTree;
                        // ActiveTree is set before the popup shows, so the Progress menu acts on
                        // the main tree.
                        tlPop.ShowPopup(Pos);
                    }
                }
            }

            // Okay. Show item context menu
            Sel = MainTree.GetNodeFromPoint(e.X, e.Y);

            if (e.Button == MouseButtons.Right && Sel != null)
            {
                Sel.Selected = true;
                MainTree.ActiveNode = Sel;
                tlPop = (PopupMenuTool)BarMgr.Tools["ItemContext"];
                tlPop.ShowPopup(Control.MousePosition);
            }
        }

        /// <summary>
        /// Runs before the selection moves, so the note and links saved here belong to the item
        /// being left.
        /// </summary>
        private void MainTree_BeforeSelect(object sender, BeforeSelectEventArgs e)
        {
            ViewDisplay Viewer = null;
            bool bHasLinks;

            // especially in large files the tree moves very slowly
            if (MainTree.SelectedNodes.Count == 0)
            {
                return;
            }

            if (MainTree.SelectedNodes[0].Tag == null)
            {
                return;
            }

            SaveNote();
            // The count of saved links decides whether the outgoing node's icon is redrawn with
            // the link marker.
            int iLinkCount = SaveLinks();
            Viewer = new ViewDisplay(AppData);

            if (iLinkCount > 0)
            {
                bHasLinks = true;
            }
            else
            {
                bHasLinks = false;
            }

            Viewer.UpdateStdIcon(MainTree, hMainTree.GetSelectedNode(), bHasLinks);
        }

        /// <summary>
        /// Loads the newly selected item's note, links and alternate view, then refreshes the
        /// status bar, history and navigation bar.
        /// </summary>
        private void MainTree_AfterSelect(object sender, SelectEventArgs e)
        {
            StdItem SItem;
            BasicItem Item = null;
            UltraTreeNode NewSel = null;
            string ItemPath = null;

            // The back link is cleared and its tool disabled on every selection change, including
            // the early returns below.
            LinkBackNode = null;
            BarMgr.Tools["BackLink"].SharedProps.Enabled = false;

            // especially in large files the tree moves very slowly
            if (e.NewSelections.Count == 0)
            {
                return;
            }

            if (e.NewSelections[0].IsInView == false)
            {
                // The selected node is scrolled into view before the Tag check, so a node without
                // an item is still shown.
                e.NewSelections[0].BringIntoView();
            }

            if (e.NewSelections[0].Tag == null)
            {
                return;
            }

            LoadNote();
            LoadLinks();
            LoadAltView();

            DateTime itemDate;
            DateTime itemTime;

            NewSel = MainTree.SelectedNodes[0];

            if (NewSel == null)
            {
                return;
            }

            Item = (BasicItem)NewSel.Tag;
            CurFile.CurSel = Item;

            // update the status bar
            MainStat.Panels["DueDate"].Text = string.Empty;

            if (Item.Type != ItemType.Standard)
            {
                MainStat.Panels["Created"].Text = string.Empty;
            }
            else
            {
                SItem = (StdItem)Item;

                // DateTime.MinValue stands for no due date, leaving the DueDate panel empty.
                if (SItem.DueDate != DateTime.MinValue)
                {
                    MainStat.Panels["DueDate"].Text = SItem.DueDate.ToLongDateString();
                }

                itemTime = SItem.CreatedTime;
                itemDate = SItem.CreatedTime;
                // Both values come from CreatedTime, giving its long date followed by its long
                // time.
                MainStat.Panels["Created"].Text = itemDate.ToLongDateString() + " " + itemTime.ToLongTimeString();
            }

            // create history item only for standard item
            if (NewSel.Tag.GetType() == typeof(StdItem))
            {
                AddHistoryItem((StdItem)NewSel.Tag);
            }

            // navigate on the navigation bar
            ItemPath = Item.GetFullUniquePath();

            try
            {
                // disable nav bar events so main tree is not excessively updated
                NavBar.EventManager.Disable(UltraNavigationBarEventIds.AfterSelect);

                if (NavBar.NavigateTo(ItemPath, false) == false)
                {
                    // if we failed to navigate try again with full path generation
                    NavBar.RootLocation.ResetLocations(true);
                    NavBar.NavigateTo(ItemPath, false, false);
                }
            }
            finally
            {
                // The finally block turns the event back on even if navigation throws.
                NavBar.EventManager.Enable(UltraNavigationBarEventIds.AfterSelect);
            }

            UpdateItemUI();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
            GlobalHotKey.Unregister(10001);

            // Bounds are stored only in the normal window state, so a minimized or maximized size
            // does not replace the saved size.
            if (this.WindowState == FormWindowState.Normal)
            {
                AppData.AppConf.WinBound = this.DesktopBounds;
            }

            BarMgr.Tools["FindText"].SharedProps.Enabled = true;
            RemindObj.Close();

            SaveToolbarLayout();
            SaveDockLayout();

            // Templates, toolbar and dock layouts, and the configuration are written out on close;
            // the ink control is destroyed last.
            AppData.Templates.Save(AppData.AppConf.TemplateFilename);
            AppConf.Save();
            DataFile.DestroyInkCtrl();
        }

        /// <summary>
        /// Refreshes the content of the menu about to drop down, keyed by the tool's key, with tool
        /// events muted for the length of the refresh.
        /// </summary>
        private void BarMgr_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            bNoToolClick = true;

            // update the bookmark menu with the current folder content
            if (string.Compare(e.Tool.Key, "Links") == 0)
            {
                BeforeLinksMenu();
            }

            // show correct tedit menu
            if (string.Compare(e.Tool.Key, "Edit") == 0)
            {
                BeforeEditMenu();
            }

            if (string.Compare(e.Tool.Key, "PlainEdit") == 0)
            {
                BeforePlainEditMenu();
            }

            // The context menu and the Item menu share the same preparation.
            if ((string.Compare(e.Tool.Key, "ItemContext") == 0)
                || (string.Compare(e.Tool.Key, "Item") == 0))
            {
                // set item context menu
                BeforeItemContextMenu();
            }

            if (string.Compare(e.Tool.Key, "View") == 0)
            {
                // update viewing menu
                BeforeViewMenu();
            }

            if (string.Compare(e.Tool.Key, "AltTree") == 0)
            {
                // update view alt tree menu
                BeforeAltMenu();
            }

            if (string.Compare(e.Tool.Key, "File") == 0)
            {
                // update recent file list
                BeforeFileMenu();
            }

            // update tools menu
            if (string.Compare(e.Tool.Key, "Tools") == 0)
            {
                BeforeToolsMenu();
            }

            bNoToolClick = false;
        }

        private void LinkView_MouseDown(object sender, MouseEventArgs e)
        {
            UltraTreeNode Node = null;
            PopupMenuTool mnuLink = null;

            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            // A right-click on empty space still opens the Links menu, with no node selected by
            // this handler.
            Node = LinkView.GetNodeFromPoint(e.X, e.Y);

            if (Node != null)
            {
                Node.Selected = true;
                LinkView.ActiveNode = Node;
            }

            mnuLink = (PopupMenuTool)BarMgr.Tools["Links"];
            mnuLink.ShowPopup(Control.MousePosition);
        }

        private void MainTree_Resize(object sender, EventArgs e)
        {
            UltraTreeNode sel = null;

            if (this.WindowState != FormWindowState.Minimized)
            {
                // Multiline node layout depends on the tree width, so it is redone on every resize
                // while the window is not minimized.
                ViewDisplay.RecalcMultilineNodes(MainTree, MainTree.Nodes.GetEnumerator());

                // The tree is resized while the form is laid out, before hMainTree exists.
                sel = (MainTree.SelectedNodes.Count > 0) ? MainTree.SelectedNodes[0] : null;

                if (sel != null)
                {
                    sel.BringIntoView();
                }
            }
        }

        private void FindDlg_DialogTerminate(object sender, EventArgs e)
        {
            // Closing the find dialog turns the FindText tool back on.
            BarMgr.Tools["FindText"].SharedProps.Enabled = true;
        }

        /// <summary>
        /// Searches the note box from the current selection using the dialog's case, whole-word and
        /// direction choices.
        /// </summary>
        private void FindDlg_FindNext(object sender, EventArgs e)
        {
            // Get the options for Find from the dialog
            RichTextBoxFinds SearchOptions = RichTextBoxFinds.None;
            
            if (FindDlg.MatchCase == true)
            {
                SearchOptions = SearchOptions | RichTextBoxFinds.MatchCase;
            }

            if (FindDlg.MatchWholeWord == true)
            {
                SearchOptions = SearchOptions | RichTextBoxFinds.WholeWord;
            }

            int SearchStart = NoteBox.SelectionStart;
            // An end of -1 lets RichTextBox.Find search to the end of the text.
            int SearchEnd = -1;

            if (FindDlg.Direction == FindDirection.Up)
            {
                // Going up searches from the start of the text to the current caret in reverse, so
                // it finds the nearest match before the caret.
                SearchOptions = SearchOptions | RichTextBoxFinds.Reverse;
                SearchEnd = SearchStart;
                SearchStart = 0;
            }
            else
            {
                // Going down starts after the current selection, so a match already selected is
                // skipped and the next one is found.
                SearchStart = SearchStart + NoteBox.SelectionLength;
            }

            int SelectStart = NoteBox.Find(FindDlg.FindWhat, SearchStart, SearchEnd, SearchOptions);

            // Check if we found a word
            if (SelectStart != -1)
            {
                // Hightlight the word to let the user know we found it
                NoteBox.SelectionStart = SelectStart;
                // The selection takes the length of the search text, so a match found with case
                // ignored still covers the whole word.
                NoteBox.SelectionLength = FindDlg.FindWhat.Length;
            }
        }

        private void MainTree_DoubleClick(object sender, EventArgs e)
        {
            Point NewPoint = new Point();
            Rectangle ItemBound;

            // especially in large files the tree moves very slowly
            if (MainTree.SelectedNodes.Count == 0)
            {
                return;
            }

            // we need to check if it's really up on a tree
            NewPoint = Cursor.Position;
            NewPoint = MainTree.PointToClient(NewPoint);
            ItemBound = MainTree.SelectedNodes[0].Bounds;

            if (ItemBound.Contains(NewPoint) == false)
            {
                return;
            }

            // item modification
            if (MainTree.SelectedNodes[0].Tag == null)
            {
                return;
            }

            this.OnItemMenu("Modify");
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool bCancel;

            // If SaveChanges returns false, the close is cancelled and the window stays open.
            if (SaveChanges() == false)
            { 
                bCancel = true; 
            }
            else
            { 
                bCancel = false; 
            }

            e.Cancel = bCancel;
        }

        private void BarMgr_ToolValueChanged(object sender, ToolEventArgs e)
        {
            StdItem sItem;
            UltraTreeNode Node;

            sItem = null;
            Node = null;

            // Value changes made while menus are refreshed are ignored so that filling the tools
            // does not change items.
            if (bNoToolClick == true)
            {
                return;
            }

            if (string.Compare(e.Tool.Key, "Priority") == 0)
            {
                UltraTreeNode Sel;
                StdItem Std;

                Sel = MainTree.SelectedNodes[0];
                Std = (StdItem)Sel.Tag;

                // The priority combo's text is parsed as a 16-bit number and stored on the
                // selected item, which is then redrawn.
                Std.Priority = Convert.ToInt16(((ComboBoxTool)BarMgr.Tools["Priority"]).Text);
                UpdateItem(Std, Sel.Key, UpdateTypes.ViewUpdate);

                // update as its related to the backlink
                NavBar.NavigateTo(Std.GetFullUniquePath(), false, false);
            }

            if (string.CompareOrdinal(e.Tool.Key, "Colour") == 0)
            {
                Node = MainTree.SelectedNodes[0];
                sItem = (StdItem)Node.Tag;

                Color clr;
                Color DisplayColour;

                DisplayColour = ((PopupColorPickerTool)BarMgr.Tools["Colour"]).SelectedColor;
                // The colour chosen in the picker is a display colour and is mapped to the stored
                // text colour before being set on the item.
                clr = StdColours.GetColourFromDisplay(DisplayColour);
                sItem.TextColour = clr;
                OnChangeColour();
            }
        }

        private void BarMgr_AfterToolCloseup(object sender, ToolDropdownEventArgs e)
        {
            if (string.Compare(e.Tool.Key, "Priority") == 0)
            {
                // return focus to the tree so the user can continue using the tree without extra mouse active
                MainTree.Focus();
            }
        }

        private void ColourList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                OnChangeColour();
            }
        }

        /// <summary>
        /// The collapsed state is stored on the item and the file marked modified, so it is kept
        /// when the file is saved.
        /// </summary>
        private void MainTree_AfterCollapse(object sender, NodeEventArgs e)
        {
            BasicItem Item = null;

            Item = (BasicItem)e.TreeNode.Tag;
            Item.Expanded = false;
            CurFile.Modified = true;
        }

        /// <summary>
        /// The expanded state is stored on the item and the file marked modified, the same way as
        /// for collapse.
        /// </summary>
        private void MainTree_AfterExpand(object sender, NodeEventArgs e)
        {
            BasicItem Item = null;

            Item = (BasicItem)e.TreeNode.Tag;
            Item.Expanded = true;
            CurFile.Modified = true;
        }

        private void DockMgr_AfterPaneButtonClick(object sender, PaneButtonEventArgs e)
        {
            if (e.Button != PaneButton.Close)
            {
                return;
            }

            // Closing a pane unchecks the state button whose key matches the pane key, with tool
            // events muted so that setting Checked does not act as a click.
            bNoToolClick = true;
            ((StateButtonTool)BarMgr.Tools[ e.Pane.Key]).Checked = e.Pane.IsVisible;
            bNoToolClick = false;
        }

        private void MainTree_BeforeLabelEdit(object sender, CancelableNodeEventArgs e)
        {
            UltraTreeNode tmpNode;
            BasicItem item = null;

            tmpNode = null;
            item = (BasicItem)e.TreeNode.Tag;

            // The built-in label edit is always cancelled; renaming uses the NameBox overlay
            // instead, and view folders cannot be renamed at all.
            e.Cancel = true;

            // cancel label edit if filter tree
            if (item.GetType() == typeof(ViewFolderItem))
            {
                return;
            }

            // The toolbar stays disabled while the rename box is open; Escape in NameBox_KeyUp
            // turns it back on.
            BarMgr.Enabled = false;

            // rename
            tmpNode = MainTree.GetNodeByKey(e.TreeNode.Key);
            NameBox.Tag = tmpNode;

            Size BorderSize;
            Rectangle ItemBound;

            ItemBound = tmpNode.Bounds;
            NameBox.Location = new Point(MainTree.Left, ItemBound.Top);
            BorderSize = SystemInformation.BorderSize;
            // The box spans from the tree's left edge to the scroll bar; a 300 pixel tree with a
            // left of 10, a 1 pixel border and a 17 pixel scroll bar gives a width of 271.
            NameBox.Width = MainTree.Width - (NameBox.Left) - (BorderSize.Width * 2) - SystemInformation.VerticalScrollBarWidth;

            NameBox.Text = item.Name;
            NameBox.Visible = true;
            NameBox.SelectAll();
            NameBox.Focus();
        }

        private void NameBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Marking Enter as handled keeps the carriage return out of the box before the
                // rename is applied.
                e.Handled = true;
                RenameItem();
                MainTree.Focus();
            }
        }

        private void NameBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape clears Tag first so the focus change to the tree does not make
                // NameBox_Leave apply the rename.
                NameBox.Tag = null;
                NameBox.Visible = false;
                MainTree.Focus();
                BarMgr.Enabled = true;
            }
        }

        private void NameBox_Leave(object sender, EventArgs e)
        {
            // A null Tag means no rename is pending, so leaving the box does nothing.
            if (NameBox.Tag == null)
            {
                return;
            }

            RenameItem();
        }

        private void MainTree_BeforeExpand(object sender, CancelableNodeEventArgs e)
        {
            if (e.TreeNode.HasNodes == false)
            { 
                // Nodes without children cannot be expanded.
                e.Cancel = true; 
            }
        }

        private void MainTree_BeforeCollapse(object sender, CancelableNodeEventArgs e)
        {
            if (e.TreeNode.Level == 0)
            {
                // the root item can't be collapsed as well
                e.Cancel = true; 
            }
        }

        private void MainTree_SelectionDragStart(object sender, EventArgs e)
        {
            // allow drag and drop
            if (AppData.CurFile.View == ViewType.DefaultView)
            {
                // Dragging is allowed only in the default view, and the whole set of selected
                // nodes is dragged as a move.
                MainTree.DoDragDrop(MainTree.SelectedNodes, DragDropEffects.Move);
            }
        }
    }
}
