/*
 * Keeps the links pane in step with the note selected in the main tree, runs the link toolbar and
 * edit menu commands, and adds, updates or recolours note items. LoadLinks fills LinkView from the
 * selected item's links, and each node's Tag holds its LinkItem. The link commands then change
 * only LinkView. SaveLinks later rebuilds the item's link list from those tags, so LinkView acts
 * as the working copy between a load and a save. BeforeLinksMenu sets which link tools are enabled
 * from LinkView's selection, and several commands rely on that to avoid indexing an empty
 * selection. AddItem and UpdateItem write through CurFile, register reminders, reset the
 * navigation bar, and then either patch the tree in place (default view) or re-place and re-sort
 * the node for other views.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;

using CP.Window.Forms;
using RichTextSupport;

namespace TreNotes {
    internal partial class MainForm : System.Windows.Forms.Form, IMessageFilter {

        // *** Document Manip *** //
        #region DocumentManip

        private void LoadLinks() {
            // Rebuilds LinkView from the item attached to the currently selected main tree node,
            // showing note links with the target note's name and icon and external links with
            // their own name and a type icon.
            UltraTreeNode LinkNode = null;
            LinkItem SelLink;
            StdItem SelItem;
            IEnumerator ItemEnum;
            StdItem AItem;
            BasicItem hItem;
            UltraTreeNode hNode = null;

            // Initialise enumerators and items
            hItem = null;
            AItem = null;
            ItemEnum = null;
            SelLink = null;
            SelItem = null;
            LinkNode = null;

            // Retrieve links
            hNode = hMainTree.GetSelectedNode();
            // With no selected node nothing runs, so LinkView keeps its previous nodes and Enabled
            // state.
            if (hNode == null) {
            } else {
                // Clearing before the type check means a folder also ends up with an empty list.
                LinkView.Nodes.Clear();

                // Cast tag to an item
                hItem = (BasicItem)hNode.Tag;
                // The cast assumes every main tree node's Tag is a BasicItem; any other tag throws
                // InvalidCastException here.
                switch (hItem.Type) {
                case ItemType.Standard:
                    LinkView.Enabled = true;
                    // Add each link
                    AItem = (StdItem)hItem;
                    // An item without links leaves the list empty but enabled, ready for new
                    // links.
                    if (AItem.HasLinks()) {
                        ItemEnum = AItem.GetLinkEnumerator();
                        while (ItemEnum.MoveNext()) {
                            SelLink = (LinkItem)ItemEnum.Current;
                            // A non-null ItemLink marks a link to another note; otherwise it is an
                            // external link shown by its own Name and Type.
                            if (SelLink.ItemLink != null) {
                                SelItem = (StdItem)SelLink.ItemLink;
                                // Links to deleted notes get no node, and because SaveLinks
                                // rebuilds the item's links from the nodes alone, they are dropped
                                // from the item the next time SaveLinks runs for it.
                                if (SelItem.IsDeleted()==false) {
                                    // Keys come from UniqueKeyGen rather than the name, so two
                                    // links with the same name can sit side by side; the Tag is
                                    // what SaveLinks reads back.
                                    LinkNode = LinkView.Nodes.Add(UniqueKeyGen.Next().ToString(), SelItem.Name);
                                    LinkNode.Override.NodeAppearance.Image = ListIcons.GetSmallIcon(Convert.ToString(SelItem.Icon));
                                    LinkNode.Tag = SelLink;
                                }
                            }
                            else {
                                LinkNode = LinkView.Nodes.Add(UniqueKeyGen.Next().ToString(), SelLink.Name);
                                LinkNode.Tag = SelLink;
                                // A link type not listed here still gets a node, just without an
                                // image.
                                switch (SelLink.Type) {
                                case LinkItem.LinkTypes.File:
                                    LinkNode.Override.NodeAppearance.Image = ListIcons.GetFileIcon();
                                    break;
                                case LinkItem.LinkTypes.Email:
                                    LinkNode.Override.NodeAppearance.Image = ListIcons.GetEmailIcon();
                                    break;
                                case LinkItem.LinkTypes.URL:
                                    LinkNode.Override.NodeAppearance.Image = ListIcons.GetWebIcon();
                                    break;
                                case LinkItem.LinkTypes.Phone:
                                    LinkNode.Override.NodeAppearance.Image = ListIcons.GetMobileIcon();
                                    break;
                                }
                            }
                        }
                    }
                    break;
				
                // Item types with no case leave LinkView.Enabled as it was.
                case ItemType.ItemFolder:
                case ItemType.ViewFolder:
                    LinkView.Enabled = false;
                    break;
                }
            }
        }


        /// <summary>
        /// Writes LinkView back into the item behind the selected tree node and returns the number
        /// of nodes in LinkView, or 0 when there is no selection or the item is not Standard. It
        /// reads the selection at call time, so if the selection has already moved, the list is
        /// written onto the newly selected item. Links are added in display order, which is how
        /// LinkUp and LinkDown reorderings become part of the item.
        /// </summary>
        private int SaveLinks() {
            int hReturn;
            UltraTreeNode AltNode;
            NodeEnumerator hEnum;
            StdItem AItem=null;
            BasicItem hItem;
            UltraTreeNode hNode = null;

            // *** Link Saving *** //
            // Initialise and retrieve link data from form
            hItem = null;
            AItem = null;
            hEnum = null;
            AltNode = null;

            // Retrieve links
            hNode = hMainTree.GetSelectedNode();
            if (hNode == null) {
                hReturn = 0;
            } else {
                hItem = (BasicItem)hNode.Tag;
                // Remove existing links
                if (hItem.Type != ItemType.Standard) {
                    hReturn = 0;
                } else {
                    AItem = (StdItem)hItem;
                    // Clearing first makes links removed from the view disappear from the item; an
                    // empty view leaves the item with no links.
                    AItem.ClearLinks();
                    hEnum = LinkView.Nodes.GetEnumerator();
                    while (hEnum.MoveNext()) {
                        AltNode = hEnum.Current;
                        // Untagged nodes are skipped but still counted, so with three nodes of
                        // which one is untagged the method returns 3 while storing two links.
                        if (AltNode.Tag!=null) {
                            AItem.AddLink((LinkItem)AltNode.Tag);
                        }
                    }

                    // Number of links
                    hReturn = LinkView.Nodes.Count;
                }
            }

            // Return result
            return hReturn; 
        }
		


        #endregion
        #region LinkBand

        /// <summary>
        /// Enables or disables the five link tools from LinkView's state; only the first selected
        /// node is considered. Example: with three links and the middle one selected, its Index is
        /// 1, so LinkUp is on (1 &gt; 0) and LinkDown is on (1 &lt; 2); with the last selected,
        /// Index 2 fails 2 &lt; 2 and LinkDown is off.
        /// </summary>
        private void BeforeLinksMenu() {
            LinkItem AItem = null;
            bool bReal = false;

            // *** Task bar *** // 
            if (LinkView.SelectedNodes.Count > 0) {
                // The Tag is assumed to be a LinkItem; bReal marks a link to another note, which
                // EditLink will not open.
                AItem = (LinkItem)LinkView.SelectedNodes[0].Tag;
                bReal = (AItem.Type == LinkItem.LinkTypes.Item);
                if (LinkView.SelectedNodes[0].Index > 0) {
                    BarMgr.Tools["LinkUp"].SharedProps.Enabled = true;
                } else {
                    BarMgr.Tools["LinkUp"].SharedProps.Enabled = false;
                }
                if (LinkView.SelectedNodes[0].Index < LinkView.Nodes.Count - 1) {
                    BarMgr.Tools["LinkDown"].SharedProps.Enabled = true;
                } else {
                    BarMgr.Tools["LinkDown"].SharedProps.Enabled = false;
                }
            } else {
                BarMgr.Tools["LinkUp"].SharedProps.Enabled = false;
                BarMgr.Tools["LinkDown"].SharedProps.Enabled = false;
            }
            // bReal stays false when nothing is selected, so the Count test is what disables
            // EditLink in that case.
            if ((LinkView.SelectedNodes.Count > 0) && (bReal == false)) {
                BarMgr.Tools["EditLink"].SharedProps.Enabled = true;
            } else {
                BarMgr.Tools["EditLink"].SharedProps.Enabled = false;
            }
            if (LinkView.SelectedNodes.Count > 0) {
                BarMgr.Tools["DeleteLink"].SharedProps.Enabled = true;
            } else {
                BarMgr.Tools["DeleteLink"].SharedProps.Enabled = false;
            }
            if (LinkView.Nodes.Count > 0) {
                BarMgr.Tools["DelAllLinks"].SharedProps.Enabled = true;
            } else {
                BarMgr.Tools["DelAllLinks"].SharedProps.Enabled = false;
            }
        }


        /// <summary>
        /// Runs one link command by key. The add commands show the ViewLinks pane, collect a link
        /// through a dialog, append a tagged node, make it selected and active, refresh the tree
        /// item's link icon and set CurFile.Modified; a cancelled dialog changes nothing. The
        /// item's stored links change only when SaveLinks runs. An unrecognised key does nothing.
        /// </summary>
        private void OnLinksMenu(string Key) {
            string sSyncDir;
            OpenFileDialog hDialog = null;
            UltraTreeNode EditNode;
            UltraTreeNode MailNode, WebNode, NewNode;
            ItemLinkForm FormLink;

            UltraTreeNode FileNode, RealNode;
            string fileName;
            int i;
            LinkForm FormPhone;
            LinkForm FormEdit;
            LinkItem FileLinkItem;
            DockablePaneBase LinkPane;
            LinkForm FormUrl;
            DockablePaneBase LinkPane1;
            LinkForm FormEmail;
            DockablePaneBase LinkPane2;
            LinkItem ItemLinkItem;
            DockablePaneBase LinkPane3;
            UltraTreeNode RealSibling;
            string[] FileList;
            UltraTreeNode SelNode, PrevNode;
            ViewDisplay disp3;
            AppRes LinkRes;
            ViewDisplay disp1;
            AppRes LinkRes1;
            ViewDisplay disp;
            ViewDisplay disp4;
            ViewDisplay disp2;
            AppRes hRes = null;

            // Initialise various links
            hDialog = null;
            fileName = null;
            LinkPane3 = null;
            FileList = null;
            ItemLinkItem = null;
            FileLinkItem = null;
            disp2 = null;
            LinkPane2 = null;
            LinkPane1 = null;
            FormEmail = null;
            FormUrl = null;
            FileNode = null;
            disp4 = null;
            LinkPane = null;
            FormLink = null;
            disp = null;
            disp1 = null;
            PrevNode = null;
            FormPhone = null;
            FormEdit = null;
            LinkRes = null;
            LinkRes1 = null;
            EditNode = null;
            RealSibling = null;
            SelNode = null;
            RealNode = null;
            disp3 = null;
            i = 0;

            // Change display options
            switch (Key) {
            // Link to a file
            case "FileLink":
                hRes = new AppRes();

                // Initialise dialog
                hDialog = new OpenFileDialog();
                hDialog.Multiselect = true;
                sSyncDir = Configs.GetSyncDir();
                // An empty sync directory makes the dialog start in the user's Personal folder
                // instead.
                if (sSyncDir.Length == 0) {
                    hDialog.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                } else {
                    hDialog.InitialDirectory = sSyncDir;
                }
                hDialog.Filter = hRes.GetString("LinkFilter");

                // Display and select filename
                if (hDialog.ShowDialog(this) == DialogResult.Cancel) {
                    // Leaving the switch on cancel happens before the pane is shown or any node is
                    // added.
                    break; 
                }
                
                // Move to correct tab
                LinkPane = DockMgr.PaneFromKey("ViewLinks");
                // PaneFromKey can return null, so the pane is shown only when it exists and is
                // hidden.
                if (LinkPane!=null && LinkPane.IsVisible==false) {
                    LinkPane.Show();
                }

                // Repeatedly add multiple files
                FileList = hDialog.FileNames;
                for (i = 0; i < FileList.Length; i++) {
                    fileName = FileList[i];
                    FileLinkItem = new LinkItem();
                    FileLinkItem.Link = fileName;
                    // Inside the sync directory only the display name is shortened to the bare
                    // file name; Link keeps the full path. Example: with sync dir C:\Sync,
                    // C:\Sync\a\b.txt shows as b.txt but links to the full path. The test matches
                    // the sync path anywhere in the string.
                    if (sSyncDir.Length > 0 && fileName.IndexOf(sSyncDir)!=-1) {
                        fileName = Path.GetFileName(fileName);
                    }
                    FileNode = LinkView.Nodes.Add(UniqueKeyGen.Next().ToString(), fileName);
                    FileNode.Override.NodeAppearance.Image = ListIcons.GetFileIcon();
                    FileLinkItem.Name = fileName;
                    FileNode.Tag = FileLinkItem;
                    // Each added node is selected in turn, so a multi-file pick adds several
                    // selected nodes.
                    FileNode.Selected = true;
                }
                
                // Refresh the link icon
                disp4 = new ViewDisplay(AppData);
                // The last argument follows whether LinkView holds links: true after any add,
                // Count > 0 after a single delete, false after deleting all.
                disp4.UpdateStdIcon(MainTree, hMainTree.GetSelectedNode(), true);
                // FileNode holds the last file added, so that file becomes the active node.
                LinkView.ActiveNode = FileNode;

                // Indicate that a change has been made, so the document needs to be saved
                CurFile.Modified = true;
                break;
			
            // Link to a URL
            case "UrlLink":
                // Move to correct tab
                LinkPane1 = DockMgr.PaneFromKey("ViewLinks");
                if (LinkPane1!=null && LinkPane1.IsVisible==false) {
                    LinkPane1.Show();
                }

                // Display URL dialog
                FormUrl = new LinkForm(LinkItem.LinkTypes.URL);
                if (FormUrl.ShowDialog(this)==DialogResult.Cancel) break;

                // Add new node
                WebNode = LinkView.Nodes.Add(UniqueKeyGen.Next().ToString(), FormUrl.ALink.Name);
                WebNode.Override.NodeAppearance.Image = ListIcons.GetWebIcon();
                WebNode.Tag = FormUrl.ALink;
                WebNode.Selected = true;
                LinkView.ActiveNode = WebNode;

                // Indicate that a change has been made, so the document needs to be saved
                CurFile.Modified = true;
                
                // Refresh the link icon
                disp1 = new ViewDisplay(AppData);
                disp1.UpdateStdIcon(MainTree, hMainTree.GetSelectedNode(), true);
                break;
		
            // Link to an email address
            case "EmailLink":
                // Move to correct tab
                LinkPane2 = DockMgr.PaneFromKey("ViewLinks");
                if (LinkPane2!=null && LinkPane2.IsVisible==false) {
                    LinkPane2.Show();
                }

                // Display Email dialog
                FormEmail = new LinkForm(LinkItem.LinkTypes.Email);
                if (FormEmail.ShowDialog(this)==DialogResult.Cancel) break;

                // Add new node
                MailNode = LinkView.Nodes.Add(UniqueKeyGen.Next().ToString(), FormEmail.ALink.Name);
                MailNode.Override.NodeAppearance.Image = ListIcons.GetEmailIcon();
                MailNode.Tag = FormEmail.ALink;
                MailNode.Selected = true;
                LinkView.ActiveNode = MailNode;

                // Indicate that a change has been made, so the document needs to be saved
                CurFile.Modified = true;

                // Refresh the link icon
                disp2 = new ViewDisplay(AppData);
                disp2.UpdateStdIcon(MainTree, hMainTree.GetSelectedNode(), true);
                break;
		
            // Link to another note item
            case "ItemLink":
                // The selected main tree node must exist and hold a StdItem; a null selection or a
                // folder throws here before the dialog opens.
                FormLink = new ItemLinkForm(AppData);
                FormLink.SelItem = (StdItem)hMainTree.GetSelectedNode().Tag;
                // Unlike the other add commands, the pane is shown only after the user confirms,
                // so a cancel leaves it as it was.
                if (FormLink.ShowDialog(this)==DialogResult.OK) {

                    // Move to correct tab
                    LinkPane3 = DockMgr.PaneFromKey("ViewLinks");
                    if (LinkPane3!=null && LinkPane3.IsVisible==false) {
                        LinkPane3.Show();
                    }
					
                    ItemLinkItem = new LinkItem();
                    ItemLinkItem.Name = FormLink.SelItem.Name;
                    // Setting ItemLink is what makes LoadLinks treat this as a note link, showing
                    // the target's current name and icon and hiding it once the target is deleted.
                    ItemLinkItem.ItemLink = FormLink.SelItem;
                    NewNode = LinkView.Nodes.Add(UniqueKeyGen.Next().ToString(), ItemLinkItem.Name);
                    NewNode.Override.NodeAppearance.Image = ListIcons.GetSmallIcon(Convert.ToString(ItemLinkItem.ItemLink.Icon), false);
                    NewNode.Tag = ItemLinkItem;
                    NewNode.Selected = true;
                    LinkView.ActiveNode = NewNode;
					

                    // Refresh the link icon
                    disp3 = new ViewDisplay(AppData);
                    disp3.UpdateStdIcon(MainTree, hMainTree.GetSelectedNode(), true);

                    // Indicate that a change has been made, so the document needs to be saved
                    CurFile.Modified = true;
                }
                break;
		
            // Link to a Phone Number
            case "PhoneLink":
                // Move to correct tab
                LinkPane = DockMgr.PaneFromKey("ViewLinks");
                if (LinkPane!=null && LinkPane.IsVisible==false) {
                    LinkPane.Show();
                }

                // Display phone dialog
                FormPhone = new LinkForm(LinkItem.LinkTypes.Phone);
                if (FormPhone.ShowDialog(this)==DialogResult.Cancel) break;

                // Add new node
                NewNode = LinkView.Nodes.Add(UniqueKeyGen.Next().ToString(), FormPhone.ALink.Name);
                NewNode.Override.NodeAppearance.Image = ListIcons.GetMobileIcon();
                NewNode.Tag = FormPhone.ALink;
                NewNode.Selected = true;
                LinkView.ActiveNode = NewNode;

                // Indicate that a change has been made, so the document needs to be saved
                CurFile.Modified = true;
				
                // Refresh the link icon
                disp = new ViewDisplay(AppData);
                disp.UpdateStdIcon(MainTree, hMainTree.GetSelectedNode(), true);
                break;
		
            // Edit link
            case "EditLink":
                // SelectedNodes[0] throws on an empty selection; BeforeLinksMenu disables this
                // tool in that case. Links to notes are left unedited.
                EditNode = LinkView.SelectedNodes[0];
                LinkItem EditLink = (LinkItem)EditNode.Tag;
                if (EditLink.Type==LinkItem.LinkTypes.Item) break;
                FormEdit = new LinkForm(EditLink.Type);
                FormEdit.ALink = EditLink;
                if (FormEdit.ShowDialog(this)==DialogResult.Cancel) break;

                // Only the node text is refreshed from the dialog's ALink; the node's Tag and icon
                // are not touched here.
                EditNode.Text = FormEdit.ALink.Name;

                // Indicate that a change has been made, so the document needs to be saved
                AppData.CurFile.Modified = true;
                break;

            // Delete link and confirm deletion
            case "DeleteLink":
                LinkRes = new AppRes();
                // Only the first selected node is removed, even when several are selected.
                if (MessageBox.Show(LinkRes.GetString("DelLink"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    LinkView.SelectedNodes[0].Remove();

                    // Refresh the link icon
                    disp2 = new ViewDisplay(AppData);
                    // If the removed link was the last one, Count is 0 and the item's link icon is
                    // turned off.
                    disp2.UpdateStdIcon(MainTree, hMainTree.GetSelectedNode(), LinkView.Nodes.Count > 0);

                    // Indicate that a change has been made, so the document needs to be saved
                    CurFile.Modified = true;
                }
                break;
		
            // Delete all links and confirm deletion
            case "DelAllLinks":
                LinkRes1 = new AppRes();
                if (MessageBox.Show(LinkRes1.GetString("DelAllLinks"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    // Clearing removes the nodes only; the item still holds its links until
                    // SaveLinks runs.
                    LinkView.Nodes.Clear();

                    // Refresh the link icon
                    disp3 = new ViewDisplay(AppData);
                    disp3.UpdateStdIcon(MainTree, hMainTree.GetSelectedNode(), false);

                    // Indicate that a change has been made, so the document needs to be saved
                    CurFile.Modified = true;
                }
                break;
		
            // Go to link
            case "BackLink":
                // Swaps the current selection with LinkBackNode, so repeated presses toggle
                // between two nodes. Example: at B with LinkBackNode A, A is selected and
                // LinkBackNode becomes B.
                if (LinkBackNode != null) {
                    // Back link item to restore later
                    PrevNode = hMainTree.GetSelectedNode();

                    // Navigate to item - in navigator and tree
                    hMainTree.SelectNode(LinkBackNode);

                    LinkBackNode = PrevNode;

                    BarMgr.Tools["BackLink"].SharedProps.Enabled = true;
                }
                break;
		
            // Move link up
            case "LinkUp":
                // Moves the first selected node in front of its previous sibling. With [a,b,c] and
                // b selected, the previous sibling a sits at index 0, so b is repositioned to
                // index 0, giving [b,a,c]. On the first node GetSibling returns null and the next
                // line throws; BeforeLinksMenu disables LinkUp there.
                SelNode = LinkView.SelectedNodes[0];

                RealSibling = SelNode.GetSibling(NodePosition.Previous);
                SelNode.Reposition(LinkView.Nodes, LinkView.Nodes.IndexOf(RealSibling.Key));
                SelNode.Selected = true;
                LinkView.ActiveNode = SelNode;

                // Indicate that a change has been made, so the document needs to be saved
                CurFile.Modified = true;
                break;
		
            // Move link down
            case "LinkDown":
                RealNode = LinkView.SelectedNodes[0];

                // Steps two siblings forward and places the node before that one, which moves it
                // down by one. With [a,b,c,d] and b selected: next is c, then d, so b goes before
                // d giving [a,c,b,d]. The second step throws if the node is already last;
                // BeforeLinksMenu disables LinkDown there.
                RealSibling = RealNode.GetSibling(NodePosition.Next);
                RealSibling = RealSibling.GetSibling(NodePosition.Next);
                if (RealSibling == null) {
                    // When the node is second to last there is no second sibling, so it is moved
                    // to the end of the collection: [a,b,c,d] with c selected becomes [a,b,d,c].
                    RealNode.Reposition(LinkView.Nodes);
                } else {
                    RealNode.Reposition(RealSibling, NodePosition.Previous);
                }
                RealNode.Selected = true;
                LinkView.ActiveNode = RealNode;

                // Indicate that a change has been made, so the document needs to be saved
                CurFile.Modified = true;
                break;
            }
        }
		
        #endregion

        // *** Alternate Menus *** //
        #region MenuStuff
		
        // *** Edit Menu *** //
        private void OnEditMenu(string Key) {
            // Every edit command, including FindText, is ignored unless the note box has focus.
            RichTextControl hControl = null;

            if (NoteBox.Focused == false) {
                return;
            }
			
            // Change display options
            switch (Key) {
            // Highlight Text
            case "Highlight":
                NoteSup.ToggleHighlight();
                break;

            // Undo
            case "Undo":
                NoteBox.Undo();
                break;
			
            // Redo
            case "Redo":
                NoteBox.Redo();
                break;
			
            // Cut Text
            case "CutText":
                NoteBox.Cut();
                break;
			
            // Copy Text
            case "CopyText":
                NoteBox.Copy();
                break;
			
            // Paste Text
            case "PasteText":
                // Paste tries RTF first, then Unicode text, then plain text; if the clipboard
                // offers none of these nothing is pasted.
                if (NoteBox.CanPaste(DataFormats.GetFormat(DataFormats.Rtf))) {
                    NoteBox.Paste(DataFormats.GetFormat(DataFormats.Rtf));
                } else if (NoteBox.CanPaste(DataFormats.GetFormat(DataFormats.UnicodeText))) {
                    NoteBox.Paste(DataFormats.GetFormat(DataFormats.UnicodeText));
                } else if (NoteBox.CanPaste(DataFormats.GetFormat(DataFormats.Text))) {
                    NoteBox.Paste(DataFormats.GetFormat(DataFormats.Text));
                }
                break;
			
            // Paste As Text
            case "PasteTextOnly":
                // Skipping RTF drops clipboard formatting, so the text takes on the formatting at
                // the insertion point.
                if (NoteBox.CanPaste(DataFormats.GetFormat(DataFormats.UnicodeText))) {
                    NoteBox.Paste(DataFormats.GetFormat(DataFormats.UnicodeText));
                } else if (NoteBox.CanPaste(DataFormats.GetFormat(DataFormats.Text))) {
                    NoteBox.Paste(DataFormats.GetFormat(DataFormats.Text));
                }
                break;
			
            // Format
            case "Format":
                // Display font dialog
                hControl = new RichTextControl(NoteBox.Handle);
                // The font dialog works on native window handles: the note box's handle for the
                // text and the form's handle as the dialog owner.
                hControl.ChooseFontDialog(this.Handle);
                break;
			
            // Toggle Bold
            case "Bold":
                NoteSup.ToggleBold();
                break;
			
            // Toggle Italic
            case "Italic":
                NoteSup.ToggleItalic();
                break;
			
            // Toggle Underline
            case "Underline":
                NoteSup.ToggleUnderline();
                break;
			
            // Toggle Strike Out
            case "Strikethrough":
                NoteSup.ToggleStrikeout();
                break;
			
            // Toggle bullet list
            case "Bullet":
                // Toggle bullet
                NoteSup.ToggleBullet();
                break;
			
            // Find and Replace
            case "FindText":
                // The FindText tool is disabled while the dialog is up and is not re-enabled in
                // this method.
                BarMgr.Tools["FindText"].SharedProps.Enabled = false;
                // Each opening resets the search and replace text to empty and the direction to
                // down, so earlier searches are not carried over.
                FindDlg.FindWhat = string.Empty;
                FindDlg.ReplaceWith = string.Empty;
                FindDlg.Direction = FindDirection.Down;
                FindDlg.DisableMatchCase = false;
                FindDlg.DisableUpDown = false;
                FindDlg.ShowHelp = false;
                FindDlg.Type = FindReplaceDialogType.Find;
                FindDlg.ShowDialog(this);
                break;
			
            // Select All
            case "SelectAll":
                NoteBox.SelectAll();
                break;
			
            // Delete
            case "DeleteText":
                // Replacing the selection with an empty string deletes it; with no selection
                // nothing changes.
                NoteBox.SelectedText = string.Empty;
                break;
			
            // Clear
            case "ClearAll":
                ClearNoteBox();
                // Setting Modified after ClearNoteBox makes the cleared note count as changed.
                NoteBox.Modified = true;
                break;
            }
        }
		
        #endregion

        // *** Main Document Functions *** //
        #region ModifyDocs

        private void AddItem(int iLevel, StdItem NewItem) {
            // Adds NewItem at iLevel relative to the selected node's item through CurFile.AddItem,
            // whose returned item is passed on to ItemMgr with NewItem. A selected node is
            // required, since its Tag is read without a null check. A set reminder is registered
            // and the reminder object started before the tree is updated.
            ViewDisplay hView;
            UltraTreeNode AddNode = null;
            ItemMgr hMgr;
            BasicItem hItem;
            BasicItem hParent = null;

            // Initialise
            hItem = null;
            hView = null;
            hMgr = null;

            // *** Create Item *** //

            // Retrieve parent item
            AddNode = hMainTree.GetSelectedNode();
            hParent = (BasicItem)AddNode.Tag;
			
            // Add item
            hItem = CurFile.AddItem(iLevel, hParent, NewItem);

            // Add reminder
            if (NewItem.ReminderSet) {
                RemindObj.AddEvent(NewItem);
                RemindObj.Start();
            }

            // Update Navigation bar
            NavBar.RootLocation.ResetLocations(true);
			
            // Update parent tree node
            hView = new ViewDisplay(AppData);
			
            // Normal view adds the item in place, other views re-sort the tree
            if (CurFile.View == ViewType.DefaultView) {
                // In the default view ItemMgr inserts the node in place. Other views look up the
                // folder for the item among the children of the first root node, add it there,
                // then re-sort folders and items so it lands in order, and finally select it.
                hMgr = new ItemMgr(MainTree);
                hMgr.AddItem(hView, iLevel, hItem, NewItem);
            } else {
                // Need to sort tree - either by folder or them by items
                AddNode = hView.DisplayStdItem(MainTree, NewItem, hView.GetAltParentFolder(MainTree, 
                    NewItem, MainTree.Nodes[0].Nodes, CurFile.View), 
                    false, 
                    -1);
                hView.ViewSortFolders(MainTree, CurFile.View);
                hView.ViewSortItems(MainTree);

                // Select the new node
                AddNode.Selected = true;
                MainTree.ActiveNode = AddNode;
            }
        }
		
		
        /// <summary>
        /// Tells UpdateItem how to redraw in the default view: None skips redrawing, ViewUpdate
        /// redraws and updates the selection, and ProgressUpdate redraws with a progress icon
        /// without moving the selection. Other views ignore it.
        /// </summary>
        enum UpdateTypes {
            ViewUpdate,
            None,
            ProgressUpdate
        }
		

        /// <summary>
        /// Saves AItem through CurFile and refreshes its node, found by OldKey, the key the node
        /// had before the update. A missing node returns before anything is saved. All work runs
        /// between BeginUpdate and an EndUpdate in finally, so repainting is turned back on even
        /// when a step throws.
        /// </summary>
        private void UpdateItem(StdItem AItem, string OldKey, UpdateTypes ChangeType) {
            UltraTreeNode AddNode = null;
            ViewDisplay hView = null;
            UltraTreeNode ParNode, ParNode1;
            ItemMgr hMgr = null;
            ItemMgr hMgr1 = null;
            int nHash;

            ParNode1 = null;
            ParNode = null;

            // *** Get Start Index *** //
            AddNode = MainTree.GetNodeByKey(OldKey);
            if (AddNode == null) {
                return;
            }

            // Turn repainting off
            MainTree.BeginUpdate();
            try {
                // *** Update Item *** //

                // Update item
                CurFile.UpdateItem(AItem);

                // Prepare to update parent tree node
                hView = new ViewDisplay(AppData);

                // Add reminder
                if (AItem.ReminderSet) {
                    // A set reminder is registered and the reminder object restarted on every
                    // update, not just when the reminder changed.
                    RemindObj.AddEvent(AItem);
                    RemindObj.Start();
                }
				
                // Update Navigation bar
                NavBar.RootLocation.ResetLocations(true);

                // Normal view updates the item in place, other views re-sort the tree
                if (CurFile.View == ViewType.DefaultView) {
                    hMgr = new ItemMgr(MainTree);

                    // Update display
                    switch (ChangeType) {
                    case UpdateTypes.None:
                        break;
					
                    case UpdateTypes.ViewUpdate:
                        hMgr.UpdateItem(hView, AItem.Parent, AddNode, ItemMgr.SelectionModes.UpdateSelection);
                        break;

						
                    case UpdateTypes.ProgressUpdate:
                        // Update display with progress icon
                        hMgr.UpdateItemProgress(hView, AItem.Parent, AddNode, ItemMgr.SelectionModes.NoSelectionUpdate);
                        break;
                    }
                    // AltTree gets the same refresh when it is enabled and holds a node with the
                    // old key.
                    if (AltTree.Enabled == true) {
                        ParNode1 = AltTree.GetNodeByKey(OldKey);
                        if (ParNode1 != null) {
                            hMgr1 = new ItemMgr(AltTree);
                            hMgr1.UpdateItem(hView, AItem.Parent, ParNode1, ItemMgr.SelectionModes.UpdateSelection);
                        }
                    }
                } else {
                    // Disable redrawing
                    MainTree.BeginUpdate();
                    try {
                        // Remove node from its parent
                        ParNode = AddNode.Parent;
                        // The node is removed and then rebuilt under the folder for the current
                        // view, since a changed item may belong in a different folder there.
                        AddNode.Parent.Nodes.Remove(AddNode);

                        // Need to sort tree - either by folder or them by items
                        AddNode = hView.DisplayStdItem(MainTree, 
                            AItem, 
                            hView.GetAltParentFolder(MainTree, AItem, hMainTree.GetRoot().Nodes, CurFile.View), 
                            false, 
                            -1);
                        hView.ViewSortFolders(MainTree, CurFile.View);
                        hView.ViewSortItems(MainTree);
                        // If DisplayStdItem returns null, selection falls back to the old parent
                        // node, then to the root.
                        if (AddNode == null && ParNode != null) {
                            AddNode = ParNode;
                        } else if (AddNode == null) {
                            AddNode = hMainTree.GetRoot();
                        }

                        // Update selection
                        hMainTree.SelectNode(AddNode);
                    } finally {
                        // Turn refreshing back on
                        MainTree.EndUpdate();
                    }
                }
				
                // Update History node
                UpdateHistoryItem(AItem, false);

                // Find the updated node by its key
                nHash = AItem.GetHashCode();
                // Nodes are looked up by the item's hash code as a string; the status bar due date
                // is refreshed only when that node is found, and DateTime.MinValue means no date,
                // which clears the panel.
                AddNode = MainTree.GetNodeByKey(nHash.ToString());
                if (AddNode != null) {
                    // Update due date
                    if (AItem.DueDate != DateTime.MinValue) {
                        MainStat.Panels["DueDate"].Text = AItem.DueDate.ToLongDateString();
                    } else {
                        MainStat.Panels["DueDate"].Text = string.Empty;
                    }
                }
            } finally {
                // Turn refreshing back on
                MainTree.EndUpdate();
            }
        }

		
        /// <summary>
        /// Applies the colour picker's current colour to the item behind the selected node, marks
        /// the file modified and redraws that node. The selected node must exist and hold a
        /// StdItem, since it is read and cast without checks.
        /// </summary>
        private void OnChangeColour() {
            UltraTreeNode hNode = null;
            ViewDisplay hView;
            StdItem hItem = null;

            // Initialise
            hView = null;

            // Retrieve the selected item
            hNode = hMainTree.GetSelectedNode();
            hItem = (StdItem)hNode.Tag;

            // Update its colour
            hItem.TextColour = ((PopupColorPickerTool)BarMgr.Tools["Colour"]).SelectedColor;
            CurFile.Modified = true;

            // Display the output
            hView = new ViewDisplay(AppData);
            hView.UpdateStdItem(MainTree, hNode);
        }
		
        #endregion
    }
}
