/*
 * Runs the main tree's context-menu and shortcut commands, and moves note text between the
 * selected item and the note box. Each command in OnItemMenu acts on the selected tree node, whose
 * Tag holds the data item. Structural commands change both the node and the item's parent
 * collection, so the visible tree and the stored data keep the same order. Most commands set
 * CurFile.Modified. LoadNote fills NoteBox from the selected item and clears NoteBox.Modified, and
 * SaveNote writes back only when that flag is set, so SaveNote must run before the selection or
 * the note changes.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using Debug = System.Diagnostics.Debug;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinEditors;
using RichEditControl = RichTextSupport.RichTextControl;

namespace TreNotes
{
	internal partial class MainForm : Form, IMessageFilter
	{
		//-------------------------------------------------
		// Handle context menu
		//-------------------------------------------------
		
		private void OnItemMenu(string Key)
		{
			UltraTreeNode curNode;

			// Add sibling item (same level)
			if (string.CompareOrdinal(Key, "Sibling") == 0)
			{
				curNode = hMainTree.GetSelectedNode();
				// The second argument is the level offset: 0 adds a sibling and 1 adds a child.
				// The level actually used is read back from the dialog afterwards.
				ItemDlg.Setup((BasicItem)curNode.Tag, 0, null);
				if (ItemDlg.ShowDialog(this) != DialogResult.Cancel)
				{
					AddItem(ItemDlg.Level, ItemDlg.ItemEdited);
				}
			}
			// Add child item (one sublevel)
			else if (string.CompareOrdinal(Key, "Child") == 0)
			{
				curNode = hMainTree.GetSelectedNode();
				ItemDlg.Setup((BasicItem)curNode.Tag, 1, null);
				if (ItemDlg.ShowDialog(this) != DialogResult.Cancel)
				{
					AddItem(ItemDlg.Level, ItemDlg.ItemEdited);
				}
			}

			// Modify item
			else if (string.CompareOrdinal(Key, "Modify") == 0)
			{
				StdItem item;
				// Pending note edits are stored first, because LoadNote below reloads the note box
				// and its reset of NoteBox.Modified would drop them.
				this.SaveNote();
				curNode = hMainTree.GetSelectedNode();
				// The exact type test excludes folder items and any type derived from StdItem, so
				// the command quietly does nothing for them.
				if (curNode.Tag.GetType() != typeof(StdItem)) return;
				item = (StdItem)curNode.Tag;
				ItemDlg.Setup(item, 0, item);
				if (ItemDlg.ShowDialog(this) == DialogResult.Cancel) return;

				UpdateItem(item, curNode.Key, UpdateTypes.ViewUpdate);
				NavBar.NavigateTo(item.GetFullUniquePath(), false, false);
				LoadNote();
				CurFile.Modified = true;
			}

			// Make a copy of the selected item (C/P equivalent)
			else if (string.CompareOrdinal(Key, "MakeCopy") == 0)
			{
				StdItem si;
				StdItem item;
				curNode = hMainTree.GetSelectedNode();
				item = (StdItem)curNode.Tag;
				si = (StdItem)item.Clone();
				// Gives the copy a distinct creation time from the last created item. For example,
				// if mLastNewTime is 10:00:00 and the copy's time is also 10:00:00, it becomes
				// 10:00:01 and mLastNewTime then holds 10:00:01. Only this one previous time is
				// compared.
				if (DateTime.Compare(si.CreatedTime, mLastNewTime) == 0)
				{
					si.CreatedTime = si.CreatedTime.AddSeconds(1);
				}
				mLastNewTime = si.CreatedTime;
				AddItem(0, si);
			}

			// Set (toggle) to selected item with the ShowIcon attribute
			else if (string.CompareOrdinal(Key, "SetShowIcon") == 0)
			{
				UltraTreeNode node;
				StdItem item;
				ViewDisplay vw;
				node = hMainTree.GetSelectedNode();
				item = (StdItem)node.Tag;
				// The new value is the toolbar button's Checked state, not a flip of the item's
				// current flag, so menu and item stay in step.
				item.ShowIcon = ((StateButtonTool)BarMgr.Tools["SetShowIcon"]).Checked;
				CurFile.Modified = true;
				vw = new ViewDisplay(AppData);
				vw.UpdateStdItem(MainTree, node);
				// Unlike Italic and Bold below, ShowIcon changes also refresh the history entry.
				UpdateHistoryItem(item, false);
			}

			// Set (toggle) to selected item with the Italic attribute
			else if (string.CompareOrdinal(Key, "SetItalic") == 0)
			{
				UltraTreeNode node;
				StdItem item;
				ViewDisplay vw;
				node = hMainTree.GetSelectedNode();
				item = (StdItem)node.Tag;
				item.Italic = ((StateButtonTool)BarMgr.Tools["SetItalic"]).Checked;
				CurFile.Modified = true;
				vw = new ViewDisplay(AppData);
				vw.UpdateStdItem(MainTree, node);
			}
		
			// Set (toggle) to selected item with the Bold attribute
			else if (string.CompareOrdinal(Key, "SetBold") == 0)
			{
				UltraTreeNode node;
				StdItem item;
				ViewDisplay vw;
				node = hMainTree.GetSelectedNode();
				item = (StdItem)node.Tag;
				item.Bold = ((StateButtonTool)BarMgr.Tools["SetBold"]).Checked;
				CurFile.Modified = true;
				vw = new ViewDisplay(AppData);
				vw.UpdateStdItem(MainTree, node);
			}

			// Rename the selected item - edit tree node text in place
			else if (string.CompareOrdinal(Key, "Rename") == 0)
			{
				UltraTreeNode node;
				node = hMainTree.GetSelectedNode();
				node.BeginEdit();
			}

			// Change icon for selected item
			else if (string.CompareOrdinal(Key, "ChgIcon") == 0)
			{
                ChgIconForm ChgIconWin = new ChgIconForm(ListIcons, AppConf);
				UltraTreeNode node;
				StdItem item;
				ViewDisplay vw;
				node = hMainTree.GetSelectedNode();
				item = (StdItem)node.Tag;
				ChgIconWin.Selection = item.Icon;
				if (ChgIconWin.ShowDialog(this) == DialogResult.OK)
				{
					// Hiding keeps the item's old icon number and only clears ShowIcon, so
					// choosing an icon later restores visibility.
					if (ChgIconWin.HideIcon)
					{
						item.ShowIcon = false;
					}
					else
					{
						item.Icon = (short)ChgIconWin.Selection;
						item.ShowIcon = true;
					}
					CurFile.Modified = true;
					vw = new ViewDisplay(AppData);
					vw.UpdateStdItem(MainTree, node);
					UpdateHistoryItem(item, false);
					// Navigation locations are reset before navigating so the path is rebuilt with
					// the new icon.
					NavBar.RootLocation.ResetLocations(true);
					NavBar.NavigateTo(item.GetFullUniquePath(), false, false);
				}
				ChgIconWin.Dispose();
			}

			// Move up one level
			else if (string.CompareOrdinal(Key, "UpLevel") == 0)
			{
				UltraTreeNode node;
				UltraTreeNode parentNode;
				StdItem item;
				ItemMgr mgr;
				ViewDisplay vd = new ViewDisplay(AppData);
				mgr = new ItemMgr(MainTree);
				node = hMainTree.GetSelectedNode();
				item = (StdItem)node.Tag;
				parentNode = node.Parent;
				// Needs a grandparent node. The node is placed right after its old parent in the
				// grandparent's children, one level up.
				UltraTreeNode grandparentNode = parentNode.Parent;
				node.Reposition(grandparentNode.Nodes, grandparentNode.Nodes.IndexOf(parentNode.Key) + 1);
				if (!parentNode.Expanded) parentNode.ExpandAll();
				BasicItem parentItem = item.Parent;

                // The data item is removed from its parent before the old parent's display is
                // refreshed. It is then inserted in the grandparent item just after its old
                // parent, which matches the tree position.
                parentItem.Remove(item);
                mgr.UpdateItem(vd, parentItem.Parent, parentNode, ItemMgr.SelectionModes.UpdateSelection);       
                parentItem.Parent.Insert(parentItem.Parent.IndexOf(parentItem)+1, item);   
                        
				// A grandparent with automatic sorting reorders its children, so the refresh below
				// shows the sorted order rather than the inserted position.
				if (parentItem.Parent.SortKey != SortType.SortManual)
					parentItem.Parent.SortChildren(new ItemComparer(parentItem.Parent.SortKey,
						parentItem.Parent.Ascending));

				mgr.UpdateItem(vd, parentItem.Parent, node, ItemMgr.SelectionModes.UpdateSelection);
				node.Selected = true;
				MainTree.ActiveNode = node;
				CurFile.Modified = true;
				UpdateItemUI();
			}

			// Move down one level - make it last child of its previous sibling
			else if (string.CompareOrdinal(Key, "DownLevel") == 0)
			{
				UltraTreeNode node;							// Selected tree node
				StdItem item;									// data item as node tag
				UltraTreeNode prevSibling;	// One level down under this tree node
				UltraTreeNode parent;
				ItemMgr mgr;
				ViewDisplay vd = new ViewDisplay(AppData);
				mgr = new ItemMgr(MainTree);
				node = hMainTree.GetSelectedNode();
				item = (StdItem)node.Tag;
				// Needs a previous sibling to receive the node. The old parent is kept so its
				// display can be refreshed after the item leaves it.
				prevSibling = node.GetSibling(NodePosition.Previous);
				parent = node.Parent;
				// With no index given, the node becomes the last child of the previous sibling.
				// newParentItem.Add below also appends, so tree and data agree unless the level is
				// sorted.
				node.Reposition(prevSibling.Nodes);
				prevSibling.Expanded = true;
				BasicItem parentItem = item.Parent;
	            parentItem.Remove(item);
                mgr.UpdateItem(vd, parentItem.Parent, parent, ItemMgr.SelectionModes.NoSelectionUpdate);
				BasicItem newParentItem = (BasicItem)prevSibling.Tag;
				// Set on the data item as well as on the tree node, so the new parent's expanded
				// state is stored with the item.
				newParentItem.Expanded = true;				// otherwise can't see it after move
				newParentItem.Add(item);    
					
				//Auto sort
				if (newParentItem.SortKey != SortType.SortManual)
					newParentItem.SortChildren(new ItemComparer(newParentItem.SortKey,
						newParentItem.Ascending));
						
				mgr.UpdateItem(vd, newParentItem, node, ItemMgr.SelectionModes.NoSelectionUpdate);
				node.Selected = true;
				MainTree.ActiveNode = node;
				CurFile.Modified = true;
				
				UpdateItemUI();
			}
		
			// Move up one item - change sibling order in same level
			else if (string.CompareOrdinal(Key, "MoveUp") == 0)
			{
				UltraTreeNode node;
				StdItem item;
				UltraTreeNode prevSibling;
				UltraTreeNode parent;
				node = hMainTree.GetSelectedNode();
				item = (StdItem)node.Tag;
				parent = node.Parent;
				prevSibling = node.GetSibling(NodePosition.Previous);
				// Takes the previous sibling's index, which pushes that sibling down one place.
				// The data does the same: with [A,B,C], moving C removes it to give [A,B], then
				// IndexOf(B) is 1, and inserting there gives [A,C,B].
				node.Reposition(parent.Nodes, parent.Nodes.IndexOf(prevSibling.Key));
				BasicItem parentItem = item.Parent;
				parentItem.Remove(item);
				parentItem.Insert(parentItem.IndexOf((BasicItem)prevSibling.Tag), item);
				node.Selected = true;
				MainTree.ActiveNode = node;
				CurFile.Modified = true;
				UpdateItemUI();
			}

			// Move down one item - change sibling order in same level
			else if (string.CompareOrdinal(Key, "MoveDown") == 0)
			{
				UltraTreeNode node;
				StdItem item;
				UltraTreeNode parent;
				UltraTreeNode nextSibling;
				node = hMainTree.GetSelectedNode();
				item = (StdItem)node.Tag;
				parent = node.Parent;
				// Looks two places ahead, because the node has to land just before the sibling
				// after its next one. For example, in [A,B,C,D] moving B targets D and gives
				// [A,C,B,D]. If the node is second to last, the target is null and the node is
				// appended: moving C gives [A,B,D,C].
				nextSibling = node.GetSibling(NodePosition.Next).GetSibling(NodePosition.Next);
				if (nextSibling == null)
				{
					node.Reposition(parent.Nodes);
				}
				else
				{
					node.Reposition(nextSibling, NodePosition.Previous);
				}
				BasicItem parentItem = item.Parent;
				parentItem.Remove(item);
				if (nextSibling == null)
				{
					parentItem.Add(item);
				}
				else
				{
					// The index is taken after the removal, so in [A,C,D] IndexOf(D) is 2 and
					// inserting there gives [A,C,B,D], which matches the tree.
					parentItem.Insert(parentItem.IndexOf((StdItem)nextSibling.Tag), item);
				}
				node.Selected = true;
				MainTree.ActiveNode = node;
				CurFile.Modified = true;
				UpdateItemUI();
			}

			// Set delete the selected tree node and item
			else if (string.CompareOrdinal(Key, "ItemDelete") == 0)
			{
				DialogResult ret;
				StringBuilder sb = new StringBuilder();
				AppRes Res = new AppRes();
				UltraTreeNode node;
				StdItem item;
				UltraTreeNode parent;
				node = hMainTree.GetSelectedNode();
				item = (StdItem)node.Tag;
				sb.AppendFormat(Res.GetString("AskDelItem"), node.Text);
				// The second button is the default, so pressing Enter keeps the item.
				ret = MessageBox.Show(sb.ToString(), Application.SafeTopLevelCaptionFormat,
					MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button2);
				if (ret == DialogResult.No) return;
				// History is updated while the item is still attached, and only then is it
				// detached and deleted.
				UpdateHistoryItem(item, true);
				BasicItem ancestor = item.Parent;
				ancestor.Remove(item);
				item.Delete();
				parent = node.Parent;
				parent.Nodes.Remove(node);
				if (AppData.CurFile.View == ViewType.DefaultView)
				{
					// In the default view the removed item's ancestors are refreshed upward until
					// a non-standard item or the root is reached. This updates any displayed
					// values that depend on their children.
					while (ancestor != null)
					{
						if (ancestor.Type != ItemType.Standard) break;
						UpdateItem((StdItem)ancestor, parent.Key, UpdateTypes.ViewUpdate);
						ancestor = ancestor.Parent;
					}
				}

				// After the node is removed, whatever node the tree makes active is reselected and
				// scrolled into view.
				if (MainTree.ActiveNode != null)
				{
					MainTree.ActiveNode.Selected = true;
					MainTree.ActiveNode.BringIntoView();
				}

				CurFile.Modified = true;
			}

			// Apply attributes to a branch
			else if (string.CompareOrdinal(Key, "ApplyAttr") == 0)
			{
				ApplyAttrForm applyDlg = new ApplyAttrForm(AppData, false);
				// Stays null when the selected node holds a folder item, so the dialog opens with
				// no default item.
				StdItem item = null;
				ViewDisplay vd;
				curNode = hMainTree.GetSelectedNode();
				if (curNode.Tag.GetType() == typeof(StdItem))
				{
					item = (StdItem)curNode.Tag;
				}
				applyDlg.SetDefaultItem(item);
				DialogResult applied = applyDlg.ShowDialog(this);
				applyDlg.Dispose();
				if (applied == DialogResult.Cancel) return;
				Cursor.Current = Cursors.WaitCursor;
				AppRes Res = new AppRes();
				MainStat.Panels[0].Text = Res.GetString("ApplyAttr");
				// Forces the status text to paint before the branch update, which can take a
				// while.
				MainStat.Update();
				// Apply attributes to all nodes in current tree branch
				applyDlg.Attributes.ApplyBranch((BasicItem)curNode.Tag);
				// Update tree text display with new attributes
				vd = new ViewDisplay(AppData);
				// Tree painting is paused during the branch update, and the finally block resumes
				// it even if the update throws.
				MainTree.BeginUpdate();
				try {
				    vd.UpdateBranch(MainTree, curNode, applyDlg.Attributes.Recursive);
				    vd.UpdateStatusDisplay(MainTree, curNode);
				} finally {
					MainTree.EndUpdate();
				}
				NavBar.RootLocation.ResetLocations(true);
				NavBar.NavigateTo(((BasicItem)hMainTree.GetSelectedNode().Tag).GetFullUniquePath(),
					false, false);
				LoadAltView();
				Cursor.Current = Cursors.Default;
				MainStat.Panels[0].Text = Res.GetString("Ready");
				CurFile.Modified = true;
			}
			// Delete note on selected item
			else if (string.CompareOrdinal(Key,"ClearNote") == 0)
			{
				UltraTreeNode node;
				StdItem item;
				node = hMainTree.GetSelectedNode();
				item = (StdItem)node.Tag;
				// A zero size with no data empties the note. LoadNote then sees an empty note and
				// applies the default font.
				item.SetNote(0, null);
				LoadNote();
				CurFile.Modified = true;
			}

			// Cut the selected item from current data file
			else if (string.CompareOrdinal(Key, "ItemCut") == 0)
			{
				UltraTreeNode node;
				node = hMainTree.GetSelectedNode();
				// ClipItem holds the node between commands, and a later ItemPaste uses whichever
				// Cut or Copy ran last.
				ClipItem = new ItemClip(node);
				ClipItem.Cut(MainTree);
				CurFile.Modified = true;
				BeforeItemContextMenu();
			}
			// Copy the selected item, without remove from current data file
			else if (string.CompareOrdinal(Key, "ItemCopy") == 0)
			{
				UltraTreeNode node;
				node = hMainTree.GetSelectedNode();
				ClipItem = new ItemClip(node);
				ClipItem.Copy(MainTree);
				BeforeItemContextMenu();
			}

			// Paste the selected item from Cut/Copy to current data file 
			else if (string.CompareOrdinal(Key, "ItemPaste") == 0)
			{
				ViewDisplay vd = new ViewDisplay(AppData);
				// Navigation locations are reset before the paste changes the tree.
				NavBar.RootLocation.ResetLocations(true);
				ClipItem.Paste(MainTree, vd);
				CurFile.Modified = true;
				BeforeItemContextMenu();
			}

			// Export/save one item note to a file
			else if (string.CompareOrdinal(Key, "ExportNote") == 0)
			{
				SaveFileDialog SaveFile = new SaveFileDialog();
				UltraTreeNode node;
				StdItem item;
				node = hMainTree.GetSelectedNode();
				item = (StdItem)node.Tag;
				AppRes Res = new AppRes();
				SaveFile.DefaultExt = ((CurFile.NoteType == NoteTypes.PlainText) ? "txt" : "rtf");
				string initPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				// Dialogs start in the data file's folder when it has a name, and otherwise in the
				// user's Personal folder.
				if (CurFile.FileName != null)
				{
					initPath = Path.GetDirectoryName(CurFile.FileName);
				}
				SaveFile.InitialDirectory = initPath;
				string inFilter = Res.GetString((CurFile.NoteType == NoteTypes.PlainText) ? "TNoteExpFilter" : "NoteExpFilter");
				
				DockablePaneBase paneNote = DockMgr.PaneFromKey("ViewNote");
                bool paneIsClosed = false;
				// When the note pane is closed and notes are rich ink, the note box is not used.
				// The dialog offers only the .pwi format.
				if (paneNote.Closed && CurFile.NoteType == NoteTypes.RichInk)
				{
					inFilter = "Rich Ink Format (*.pwi)|*.pwi";
					SaveFile.DefaultExt = "pwi";
					paneIsClosed = true;
				}

				SaveFile.Filter = inFilter;
				if (SaveFile.ShowDialog(this) == DialogResult.Cancel) return;
				int fltIdx = SaveFile.FilterIndex;
				if (paneIsClosed)
				{
					// Forces the raw-write case, since the single .pwi filter entry would
					// otherwise map to case 1.
					fltIdx = 4;
				}
				else if (CurFile.NoteType == NoteTypes.PlainText) 
				{
					// For plain-text notes the chosen filter index is shifted by one, so the first
					// entry maps to case 2 and the RichText case is never used.
					fltIdx++;
				}
				try
				{
					switch(fltIdx)
					{
						case 1:
							NoteBox.SaveFile(SaveFile.FileName, RichTextBoxStreamType.RichText);
							break;
						case 2:
							NoteBox.SaveFile(SaveFile.FileName, RichTextBoxStreamType.PlainText);
							break;
						case 3:
							NoteBox.SaveFile(SaveFile.FileName, RichTextBoxStreamType.UnicodePlainText);
							break;
						case 4:
							FileStream noteFile = new FileStream(SaveFile.FileName, 
								FileMode.Create, FileAccess.Write);

							BinaryWriter noteWriter = new BinaryWriter(noteFile, new UnicodeEncoding());
							try
							{
								// This case writes the item's stored note as returned by GetNote,
								// not the note box content.
								noteWriter.Write(item.GetNote());
							}
							finally
							{
								noteWriter.Close();
							}
							break;
					}
				}
				catch (IOException ex)
				{
					MessageBox.Show(ex.Message, Application.SafeTopLevelCaptionFormat,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			// Import note from external files
			else if (string.CompareOrdinal(Key, "ImportNote") == 0)
			{
				OpenFileDialog OpenFile = new OpenFileDialog();
				AppRes Res = new AppRes();
				OpenFile.DefaultExt = ((AppData.CurFile.NoteType == NoteTypes.PlainText)? "txt": "rtf");
				string initPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				if (CurFile.FileName != null)
				{
					initPath = Path.GetDirectoryName(CurFile.FileName);
				}
				OpenFile.InitialDirectory = initPath;
				OpenFile.Filter = Res.GetString((CurFile.NoteType == NoteTypes.PlainText) ? "TNoteExpFilter" : "NoteExpFilter");
				if (OpenFile.ShowDialog(this) == DialogResult.Cancel) return;
				int fltIdx = OpenFile.FilterIndex;
				// The same one-place shift as in export: for plain-text notes the first filter
				// entry loads as plain text.
				if (CurFile.NoteType == NoteTypes.PlainText) fltIdx++;
				// The caret is placed at the start before the file replaces the note box content.
				NoteBox.Select(0, 0);
				try
				{
					switch (fltIdx)
					{
						case 1:
							NoteBox.LoadFile(OpenFile.FileName, RichTextBoxStreamType.RichText);
							break;
						case 2:
							NoteBox.LoadFile(OpenFile.FileName, RichTextBoxStreamType.PlainText);
							break;
						case 3:
							NoteBox.LoadFile(OpenFile.FileName, RichTextBoxStreamType.UnicodePlainText);
							break;
					}
					// Set only after a successful load. On an IOException the flag is left
					// unchanged and nothing new is saved.
					NoteBox.Modified = true;
				}
				catch (IOException ex)
				{
					MessageBox.Show(ex.Message, Application.SafeTopLevelCaptionFormat,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			    // Imported text lands in the note box, which is marked modified after the load, so
			    // it is stored on the next SaveNote.
			    NoteBox.Focus();
			}

			// Set (toggle) to selected item with the StatusType attribute 'None'
			else if (string.CompareOrdinal(Key, "StatNone") == 0)
			{
				UltraTreeNode node;
				StdItem item;
				node = hMainTree.GetSelectedNode();
				item = (StdItem)node.Tag;
				// Each status command sets its display type, refreshes the item's view, and
				// re-navigates to the item's path.
				item.StatusType = StatusDisplayType.None;
				UpdateItem(item, node.Key, UpdateTypes.ViewUpdate);
				NavBar.NavigateTo(item.GetFullUniquePath(), false, false);
				CurFile.Modified = true;
			}

			// Set (toggle) to selected item with the StatusType attribute 'CheckBox'
			else if (string.CompareOrdinal(Key, "StatCheckbox") == 0)
			{
				UltraTreeNode node;
				StdItem item;
				node = hMainTree.GetSelectedNode();
				item = (StdItem)node.Tag;
				item.StatusType = StatusDisplayType.CheckBox;
				UpdateItem(item, node.Key, UpdateTypes.ViewUpdate);
				NavBar.NavigateTo(item.GetFullUniquePath(), false, false);
				CurFile.Modified = true;
			}

			// Set (toggle) to selected item with the StatusType attribute 'ProgressBar'
			else if (string.CompareOrdinal(Key, "StatProgress") == 0)
			{
				UltraTreeNode node;
				StdItem item;
				node = hMainTree.GetSelectedNode();
				item = (StdItem)node.Tag;
				item.StatusType = StatusDisplayType.ProgressBar;
				UpdateItem(item, node.Key, UpdateTypes.ViewUpdate);
				NavBar.NavigateTo(item.GetFullUniquePath(), false, false);
				CurFile.Modified = true;
			}
		}
		
		//-------------------------------------------------
		// Handle accelerator keys
		//-------------------------------------------------

		void OnShortcutKey(string Key)
		{
			// Moves keyboard focus to the pane named by the shortcut key; other keys are ignored.
			if (string.CompareOrdinal(Key, "GoTree") == 0)
			{
				MainTree.Focus();
			}
			else if (string.CompareOrdinal(Key, "GoNote") == 0)
			{
				NoteBox.Focus();
			}
			else if (string.CompareOrdinal(Key, "GoLink") == 0)
			{
				LinkView.Focus();
			}
			else if (string.CompareOrdinal(Key, "GoBranch") == 0)
			{
				AltTree.Focus();
			}
			else if (string.CompareOrdinal(Key, "GoHistory") == 0)
			{
				HistoryView.Focus();
			}
		}

		//-------------------------------------------------
		// Note box help functions
		//-------------------------------------------------
		
		private unsafe void LoadNote()
		{
			DockablePaneBase dpaneNote = null;
			UltraTreeNode node;
			BasicItem item;
			StdItem stditem;
			MemoryStream msNoteBuf;
			RichEditControl NoteCtrl;

			dpaneNote = DockMgr.PaneFromKey("ViewNote");
			// With the note pane missing or closed, the note box keeps its previous content and
			// the Modified flag is not reset.
			if (dpaneNote == null)
			{
				return;
			}
			else if (dpaneNote.Closed)
			{
				return;
			}
			node = null;
			item = null;
			stditem = null;
			msNoteBuf = null;

			node = hMainTree.GetSelectedNode();
			if (node == null)
			{
				return;
			}
			item = (BasicItem)node.Tag;
			// Item types other than folders and standard items leave the box as it was, but the UI
			// update and flag reset below still run.
			switch (item.Type)
			{
				case ItemType.ItemFolder:
				case ItemType.ViewFolder:
					// Folder and view-folder items have no note, so the box is emptied and locked.
					ClearNoteBox();
					NoteBox.ReadOnly = true;
					break;
				case ItemType.Standard:
					ClearNoteBox();
					stditem = (StdItem)item;
					// A stored note is converted for editing. If the conversion returns null, the
					// box stays cleared.
					if (stditem.GetNoteSize() > 0)
					{
						msNoteBuf = CurFile.ConvertNoteForEdit(stditem.GetNote());
						if (msNoteBuf != null)
						{
							RichTextBoxStreamType StreamType = ((CurFile.NoteType == NoteTypes.PlainText) ?
								RichTextBoxStreamType.UnicodePlainText : RichTextBoxStreamType.RichText);
							NoteBox.LoadFile(msNoteBuf, StreamType);
						}
					}
					else
					{
						// An empty note gets the configured default font, applied through the
						// box's window handle.
						NoteCtrl = new RichEditControl(NoteBox.Handle);
						NoteCtrl.SetControlFont(AppData.AppConf.NoteDefFontName,
							AppData.AppConf.NoteDefFontSize);
					}
					NoteBox.ReadOnly = CurFile.ReadOnlyNotes;
					// Sent after the content is loaded. The configured zoom setting selects an
					// entry in Configs.ZoomFactors, which is passed together with 100 as the
					// message's two parameters.
					Win32.SendMessage(NoteBox.Handle, 0x04E1,
						(uint)Configs.ZoomFactors[(int)AppData.AppConf.NoteZoom], 100);
					break;
			}
			UpdateNoteUI();
			// Cleared last so the loading itself does not count as a user edit.
			NoteBox.Modified = false;
		}
		
		// Save current content of NoteBox (as RTF) to CurFile and mark CurFile as Modified
		private void SaveNote()
		{
			MemoryStream msNoteBuf;
			UltraTreeNode node;
			BasicItem item;
			StdItem stditem = null;
			
			// An unchanged box or a read-only file means there is nothing to store.
			if (!NoteBox.Modified) return;	// don't need to save
			if (CurFile.ReadOnlyNotes) return;
			node = null;
			item = null;
			msNoteBuf = null;

			node = hMainTree.GetSelectedNode();
			if (node == null) return;
			item = (BasicItem)node.Tag;
			// Only standard items hold notes; folder selections are ignored.
			if (item.Type != ItemType.Standard) return;
			stditem = (StdItem)item;
			msNoteBuf = new MemoryStream();
			try
			{
				// Must match the stream type LoadNote uses for the same NoteType.
				RichTextBoxStreamType StreamType = ((CurFile.NoteType == NoteTypes.PlainText)?
					RichTextBoxStreamType.UnicodePlainText : RichTextBoxStreamType.RichText);
				NoteBox.SaveFile(msNoteBuf, StreamType);
			}
			catch (IOException ex)
			{
				MessageBox.Show(ex.Message, Application.SafeTopLevelCaptionFormat,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				// On a write failure the box stays marked modified, so a later SaveNote tries
				// again.
				return;
			}
			msNoteBuf.Close();
			byte[] NoteBytes = CurFile.ConvertNoteForSave(msNoteBuf);
			// The stored note is replaced by the converted bytes and their length. Clearing
			// Modified afterwards stops the same content from being saved twice.
			stditem.SetNote(NoteBytes.Length, NoteBytes);
			CurFile.Modified = true;
			NoteBox.Modified = false;
		}

	}
}
