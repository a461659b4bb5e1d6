/*
 * Handles the main form's view, sort, help, edit-menu, password, drag-and-drop and save commands.
 * Menu handlers receive a tool key and compare it ordinally against known keys; unknown keys do
 * nothing. View and sort commands change settings on CurFile and then rebuild the main tree or the
 * alternate branch tree through ViewDisplay, usually marking CurFile.Modified so that SaveChanges
 * later offers to save. Saving always flushes the note and links editors into the data first, and
 * OnSave falls back to OnSaveAs when the file has no name. The two NoteBox drag handlers share
 * mDragStart, mDragLen and mDragEffect: DragOver records the effect and moves the caret, and
 * DragDrop inserts the text and, for a move, removes the source range.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.Misc;

namespace TreNotes
{
	internal partial class MainForm : System.Windows.Forms.Form,  IMessageFilter
	{
		/// <summary>
		/// Acts only when one of the two trees has focus. In the default view it sorts the selected
		/// item's own children. In the other views, and for the alternate tree, it sets the shared
		/// OtherSortAsc flag and redraws. CurFile.Modified is set in every case.
		/// </summary>
		private void SetSortDir(bool bAscending)
		{
			BasicItem Item = null;
			UltraTreeNode ANode = null;

			if(MainTree.Focused)
			{

				if (CurFile.View == ViewType.DefaultView)
				{
					ANode = this.hMainTree.GetSelectedNode();
					Item = (BasicItem)ANode.Tag;
					Item.Ascending = bAscending;

					// The item's children are sorted with its own SortKey and the new direction
					// before SortBranch is given the item and its node.
					Item.SortChildren(new ItemComparer(Item.SortKey, Item.Ascending));
					ItemMgr im = new ItemMgr(this.MainTree);
					im.SortBranch(Item, ANode);
				}
				else
				{
					// Non-default views have no per-item direction, so the file-wide OtherSortAsc
					// flag is used and the whole view is redrawn.
					CurFile.OtherSortAsc = bAscending;
					ViewDisplay Display = new ViewDisplay(AppData);
					Display.DisplayView(MainTree, CurFile.View);
				}
			}
			else if(AltTree.Focused)
			{
				CurFile.OtherSortAsc = bAscending;
				LoadAltView();
			}

			CurFile.Modified = true;
		}

		

		/// <summary>
		/// Dispatches on the help tool key. About opens a modal dialog, the two web keys open pages
		/// in the shell, and HelpContent opens the compiled help file.
		/// </summary>
		private void OnHelpMenu(string Key)
		{
			StringBuilder HelpName;
			Process SupportProc = null;
			Process WebProc;
			AboutForm frmAbout = null;

			WebProc = null;
			SupportProc = null;
			HelpName = null;

			if (String.CompareOrdinal(Key, "About") == 0)
			{
				frmAbout = new AboutForm();
				frmAbout.ShowDialog(this);
			}
			else if (String.CompareOrdinal(Key, "Website") == 0)
			{
				try
				{
					// Process.Start with a URL can return null when no new process is started,
					// which is why the finally block checks for null.
					WebProc = Process.Start("http://www.notes-vendor.example");
				}
				catch (Exception ex)
				{
					// A failure to launch is reported as a warning and does not propagate.
					MessageBox.Show(ex.Message, Application.SafeTopLevelCaptionFormat,
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				finally
				{
					// Close only releases this Process object's resources; the opened browser
					// keeps running.
					if(WebProc != null)
						WebProc.Close();
				}
			}
			else if (String.CompareOrdinal(Key, "SupInfo") == 0)
			{
				try
				{
					SupportProc = Process.Start("http://www.notes-vendor.example/SupportInfo.html");
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, Application.SafeTopLevelCaptionFormat,
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				finally
				{
					if(SupportProc != null)
						SupportProc.Close();
				}
			}
			else if (String.CompareOrdinal(Key, "HelpContent") == 0)
			{
				// The help file is looked for in the executable's folder, and the overview topic
				// inside it is passed as the keyword.
				HelpName = new StringBuilder(Application.StartupPath);
				HelpName.Append("\\TreNotes.chm");
				Help.ShowHelp(this, HelpName.ToString(), "TreNotes.chm::/Overview.html");
			}
		}

		/// <summary>
		/// Runs when the open file has changed outside the program. The user's choice in
		/// FileChangedForm is written into e.Action so the raiser of the event can act on it.
		/// SaveAs also sets e.NewName, and Reload is carried out here.
		/// </summary>
		private void FileExternalChanged(object sender, ExternalChangeEventArgs e)
		{
			FileChangedForm Frm;
			SaveFileDialog fd;
			AppRes appres = null;
			string FPath;

			fd = null;
			FPath = null;
			Frm = new FileChangedForm();
			Frm.ShowDialog(this);
			e.Action = Frm.BtnAction;
			
			if(e.Action == FileChangeActions.SaveAs)
			{
				appres = new AppRes();

				fd = new SaveFileDialog();
				fd.DefaultExt = "tnx";
				// An unsaved file starts the dialog in the user's documents folder; a named file
				// starts in its own folder.
				FPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				if(CurFile.FileName != null)
					FPath = Path.GetDirectoryName(CurFile.FileName);

				fd.InitialDirectory = FPath;
				fd.Filter = appres.GetString("TnxFilter");

				if(fd.ShowDialog(this) == DialogResult.Cancel)
				{
					// Cancelling the file dialog turns the whole action into Cancel, so e.NewName
					// is left unset.
					e.Action = FileChangeActions.Cancel;
					return;
				}

				e.NewName = fd.FileName;
			}

			if(e.Action == FileChangeActions.Reload)
				LoadFile(CurFile.FileName);
		}

		/// <summary>
		/// Dispatches view commands by tool key. Display flags flip on each call and redraw the
		/// main tree. Pane keys toggle a docked pane. View keys switch the main tree's view type
		/// and enable the alternate tree only in the default view.
		/// </summary>
		private void OnViewMenu(string Key)
		{
			ViewDisplay display;
			ViewDisplay display2;
			ViewDisplay display3;
			ViewDisplay display5 = null;
			display5 = null;
			display3 = null;
			display2 = null;
			display = null;
			DockablePaneBase paneb2;
			DockablePaneBase paneb3;
			DockablePaneBase paneb4;
			DockablePaneBase paneb5;
			if (String.CompareOrdinal(Key, "ReadOnlyNotes") == 0)
			{
				// The editor text is written back before the flag flips, and LoadNote reloads it
				// so the editor takes on the new read-only state.
				SaveNote();
				this.CurFile.ReadOnlyNotes = !this.CurFile.ReadOnlyNotes;
				LoadNote();
			}
			else if (String.CompareOrdinal(Key, "ExpandAll") == 0)
				this.MainTree.ExpandAll();
			else if (String.CompareOrdinal(Key, "Expand1") == 0)
			{
				// Collapses everything, keeps the root open and expands to depth 1 below it.
				// DoEvents lets the tree lay out so IsInView is current. If the active node was
				// hidden by the collapse, the root becomes active and selected.
				Cursor.Current = Cursors.WaitCursor;
				MainTree.CollapseAll();
				this.hMainTree.GetRoot().Expanded = true;
				this.ExpandToLevel(this.hMainTree.GetRoot(), 1);

				Application.DoEvents();

				if (!MainTree.ActiveNode.IsInView)
				{
					MainTree.ActiveNode = this.hMainTree.GetRoot();
					this.hMainTree.GetRoot().Selected = true;
				}
				Cursor.Current = Cursors.Default;
			}
			else if (String.CompareOrdinal(Key, "Expand2") == 0)
			{
				// Same steps as Expand1, to depth 2.
				Cursor.Current = Cursors.WaitCursor;
				MainTree.CollapseAll();
				this.hMainTree.GetRoot().Expanded = true;
				this.ExpandToLevel(this.hMainTree.GetRoot(), 2);

				Application.DoEvents();
				if (!MainTree.ActiveNode.IsInView)
				{
					MainTree.ActiveNode = this.hMainTree.GetRoot();
					this.hMainTree.GetRoot().Selected = true;
				}
				Cursor.Current = Cursors.Default;
			}
			else if (String.CompareOrdinal(Key, "Expand3") == 0)
			{
				// Same steps as Expand1, to depth 3.
				Cursor.Current = Cursors.WaitCursor;
				MainTree.CollapseAll();
				this.hMainTree.GetRoot().Expanded = true;
				this.ExpandToLevel(this.hMainTree.GetRoot(), 3);

				Application.DoEvents();
				if (!MainTree.ActiveNode.IsInView)
				{
					MainTree.ActiveNode = this.hMainTree.GetRoot();
					this.hMainTree.GetRoot().Selected = true;
				}
				Cursor.Current = Cursors.Default;
			}
			else if (String.CompareOrdinal(Key, "Expand4") == 0)
			{
				// Same steps as Expand1, to depth 4.
				Cursor.Current = Cursors.WaitCursor;
				MainTree.CollapseAll();
				this.hMainTree.GetRoot().Expanded = true;
				this.ExpandToLevel(this.hMainTree.GetRoot(), 4);

				Application.DoEvents();
				if (!MainTree.ActiveNode.IsInView)
				{
					MainTree.ActiveNode = this.hMainTree.GetRoot();
					this.hMainTree.GetRoot().Selected = true;
				}
				Cursor.Current = Cursors.Default;
			}
			else if (String.CompareOrdinal(Key, "CollapseAll") == 0)
			{
				this.MainTree.CollapseAll();
				// The root stays expanded so its first level of children remains visible.
				this.hMainTree.GetRoot().Expanded = true;
				Application.DoEvents();
				if (!MainTree.ActiveNode.IsInView)
				{
					MainTree.ActiveNode = this.hMainTree.GetRoot();
					this.hMainTree.GetRoot().Selected = true;
				}
			}
			else if (String.CompareOrdinal(Key, "ViewNote") == 0)
			{
				// A visible pane is closed. A hidden pane gets its content loaded before Show, so
				// it opens on the current selection.
				paneb2 = DockMgr.PaneFromKey("ViewNote");
				if (paneb2.IsVisible)
				{
					paneb2.Close();
				}
				else
				{
					this.LoadNote();
					paneb2.Show();

				}
				this.Refresh();
			}
			else if (String.CompareOrdinal(Key, "ViewLinks") == 0)
			{
				paneb3 = DockMgr.PaneFromKey("ViewLinks");
				if (paneb3.IsVisible)
				{
					paneb3.Close();
				}
				else
				{
					this.LoadLinks();
					paneb3.Show();
				}
				this.Refresh();
			}
			else if (String.CompareOrdinal(Key, "AltView") == 0)
			{
				paneb4 = DockMgr.PaneFromKey("AltView");
				if (paneb4.IsVisible)
				{
					paneb4.Close();
				}
				else
				{
					this.LoadAltView();
					paneb4.Show();
				}
				this.Refresh();
			}
			else if (String.CompareOrdinal(Key, "ViewHistory") == 0)
			{
				paneb5 = DockMgr.PaneFromKey(Key);
				if (paneb5.IsVisible)
				{
					paneb5.Close();
				}
				else
				{
					this.LoadLinks();
					paneb5.Show();
				}
				this.Refresh();
			}
			else if (String.CompareOrdinal(Key, "NavBar") == 0)
			{
				DockablePaneBase paneb1 = DockMgr.PaneFromKey("NavBar");
				if (paneb1.IsVisible)
				{
					paneb1.Close();
				}
				else
				{
					paneb1.Show();
				}
				this.Refresh();
			}
			else if (String.CompareOrdinal(Key, "ShowDue") == 0)
			{
				// Each display flag toggles on every call; DisplayView redraws with the new value.
				this.CurFile.ShowDueDate = !this.CurFile.ShowDueDate;
				this.DisplayView();
				this.CurFile.Modified = true;
			}
			else if (String.CompareOrdinal(Key, "ShowPriority") == 0)
			{
				this.CurFile.ShowPriority = !this.CurFile.ShowPriority;
				this.DisplayView();
				this.CurFile.Modified = true;
			}
			else if (String.CompareOrdinal(Key, "ShowStatistics") == 0)
			{
				this.CurFile.ShowStat = !this.CurFile.ShowStat;
				this.DisplayView();
				this.CurFile.Modified = true;
			}
			else if (String.CompareOrdinal(Key, "HideDone") == 0)
			{
				this.CurFile.HideCompleted = !this.CurFile.HideCompleted;
				// The navigation bar's locations under the root are reset before the filtered view
				// is redrawn.
				this.NavBar.RootLocation.ResetLocations(true);
				this.DisplayView();
				this.CurFile.Modified = true;
			}
			else if (String.CompareOrdinal(Key, "HideNoStat") == 0)
			{
				this.CurFile.HideNoStatus = !this.CurFile.HideNoStatus;
				this.NavBar.RootLocation.ResetLocations(true);
				this.DisplayView();
				this.CurFile.Modified = true;
			}
			else if (String.CompareOrdinal(Key, "HideCheck") == 0)
			{
				this.CurFile.HideCheckBox = !this.CurFile.HideCheckBox;
				this.NavBar.RootLocation.ResetLocations(true);
				this.DisplayView();
				this.CurFile.Modified = true;
			}
			else if (String.CompareOrdinal(Key, "HideProgress") == 0)
			{
				this.CurFile.HideProgressBar = !this.CurFile.HideProgressBar;
				this.NavBar.RootLocation.ResetLocations(true);
				this.DisplayView();
				this.CurFile.Modified = true;
			}
			else if (String.CompareOrdinal(Key, "ViewDefault") == 0)
			{
				// Note and links are saved before the tree is rebuilt. Only the default view
				// re-enables the alternate tree and its tab, and it reloads the branch because
				// LoadAltView returns early in any other view.
				CurFile.View = ViewType.DefaultView;
				this.SaveNote();
				this.SaveLinks();
				this.ToggleTreeLines();
				display5 = new ViewDisplay(this.AppData);
				display5.DisplayDefaultView(this.MainTree);
				CurFile.Modified = true;
				AltTree.Enabled = true;
				this.AltViewTab.Enabled = true;
				LoadAltView();
			}
			else if (String.CompareOrdinal(Key, "ViewCategory") == 0)
			{
				// Switching away from the default view disables the alternate tree and its tab.
				CurFile.View = ViewType.CategoryView;
				this.SaveNote();
				this.SaveLinks();
				this.ToggleTreeLines();
				display = new ViewDisplay(this.AppData);
				display.DisplayView(this.MainTree, ViewType.CategoryView);
				CurFile.Modified = true;
				AltTree.Enabled = false;
				this.AltViewTab.Enabled = false;
			}
			else if (String.CompareOrdinal(Key, "ViewDue") == 0)
			{
				CurFile.View = ViewType.DueDateView;
				this.SaveNote();
				this.SaveLinks();
				this.ToggleTreeLines();
				display2 = new ViewDisplay(this.AppData);
				display2.DisplayView(this.MainTree, ViewType.DueDateView);
				CurFile.Modified = true;
				AltTree.Enabled = false;
				this.AltViewTab.Enabled = false;
			}
			else if (String.CompareOrdinal(Key, "ViewPriority") == 0)
			{
				CurFile.View = ViewType.PriorityView;
				this.SaveNote();
				this.SaveLinks();
				this.ToggleTreeLines();
				display3 = new ViewDisplay(this.AppData);
				display3.DisplayView(this.MainTree, ViewType.PriorityView);
				CurFile.Modified = true;
				AltTree.Enabled = false;
				this.AltViewTab.Enabled = false;
			}
		}

		/// <summary>
		/// Sets the enabled state of the edit tools before the plain-text edit menu opens. Cut,
		/// copy and delete need a selection. Select all and clear need some text. All formatting
		/// tools stay disabled here.
		/// </summary>
		private void BeforePlainEditMenu()
		{

			this.BarMgr.Tools["Undo"].SharedProps.Enabled = NoteBox.CanUndo;
			this.BarMgr.Tools["Redo"].SharedProps.Enabled = NoteBox.CanRedo;

            this.BarMgr.Tools["CutText"].SharedProps.Enabled = (NoteBox.SelectionLength > 0);

            this.BarMgr.Tools["CopyText"].SharedProps.Enabled = (NoteBox.SelectionLength > 0);

			// Paste is enabled when the clipboard holds either ANSI or Unicode text.
			Boolean bCanPasteText = NoteBox.CanPaste(DataFormats.GetFormat(DataFormats.Text));
			Boolean bCanPasteUnicode = NoteBox.CanPaste(DataFormats.GetFormat(DataFormats.UnicodeText));
			this.BarMgr.Tools["PasteText"].SharedProps.Enabled = (bCanPasteText || bCanPasteUnicode);

            this.BarMgr.Tools["DeleteText"].SharedProps.Enabled = (NoteBox.SelectionLength > 0);

            this.BarMgr.Tools["SelectAll"].SharedProps.Enabled = (NoteBox.TextLength > 0);

            this.BarMgr.Tools["ClearAll"].SharedProps.Enabled = (NoteBox.TextLength > 0);

            this.BarMgr.Tools["Format"].SharedProps.Enabled = (false);
            this.BarMgr.Tools["Bold"].SharedProps.Enabled = (false);
            this.BarMgr.Tools["Italic"].SharedProps.Enabled = (false);
            this.BarMgr.Tools["Underline"].SharedProps.Enabled = (false);
            this.BarMgr.Tools["Strikethrough"].SharedProps.Enabled = (false);
            this.BarMgr.Tools["Highlight"].SharedProps.Enabled = (false);

            this.BarMgr.Tools["Bullet"].SharedProps.Enabled = (false);
		}

		/// <summary>
		/// Hands the expected password to the login form. The check passes only when the form
		/// returns OK; otherwise CheckPassed is left as it was.
		/// </summary>
		private void OnCheckPassword(object sender, CheckPasswordEventArgs e)
		{
			using (LoginForm frm = new LoginForm())
			{
				frm.Pwd = e.Password;

				if(frm.ShowDialog(this) == DialogResult.OK)
					e.CheckPassed = true;
			}
		}

		/// <summary>
		/// Asks for a new password with the save message shown. e.Password is set only on OK, so a
		/// cancel leaves it unchanged.
		/// </summary>
		private void OnPromptPassword(object sender, PromptPasswordEventArgs e)
		{
			using (LoginForm frm = new LoginForm())
			{
				frm.DispSaveMsg();

				if(frm.ShowDialog(this) == DialogResult.OK)
					e.Password = frm.PwdStr;
			}
		}

		/// <summary>
		/// Rebuilds the window title from the file name whenever the modified state changes.
		/// </summary>
		private void ModifiedChanged(object sender, EventArgs e)
		{
			this.DisplayWindowTitle(Path.GetFileName(CurFile.FileName));
		}

		private void DrawFilter_Invalidate(object sender, System.EventArgs e)
		{
			MainTree.Invalidate();
		}

		/// <summary>
		/// The root accepts drops on it or below it but not above, since nothing can be placed
		/// before the root. For other nodes, the edge band that counts as above or below is a third
		/// of the node height by integer division, e.g. 20 px gives 6.
		/// </summary>
		private void DrawFilter_QueryStateAllowed(
			object sender, NodeQueryStateAllowedEventArgs e)
		{
			if (e.Node.Equals(hMainTree.GetRoot()))
			{
				e.StatesAllowed =	NodeDropLinePositions.BelowNode |
					NodeDropLinePositions.OnNode;
			}
			else
			{
				Rectangle OrigBounds = e.Node.Bounds;
				TreeFilter.EdgeSensitivity = OrigBounds.Height / 3;
			}
		}

		/// <summary>
		/// Walks up from ANode through its parents and returns true if SrcNode is met, including
		/// when ANode is SrcNode itself. Example: SrcNode A and ANode a grandchild of A gives true
		/// after two steps up; any node outside A's branch reaches null and gives false.
		/// </summary>
		private bool IsChildNode(UltraTreeNode SrcNode, UltraTreeNode ANode)
		{
			while (ANode != null)
			{
				if(ANode.Equals(SrcNode))
					return true;

				ANode = ANode.Parent;
			}
			
			return false;
		}

		/// <summary>
		/// The note and links editors are flushed first. An unnamed file goes through Save As. A
		/// failed Save returns at once and leaves the title unchanged.
		/// </summary>
		private void OnSave()
		{
			SaveNote();
			this.SaveLinks();

			if (CurFile.FileName == null)
				this.OnSaveAs();
			else
			{
				if(! CurFile.Save())
					return;

				this.DisplayWindowTitle(Path.GetFileName(CurFile.FileName));
			}
		}		

		/// <summary>
		/// Asks for a name and format, then saves. The filter index picks the file version: the
		/// first filter saves 610 and any other saves 600.
		/// </summary>
		private void OnSaveAs()
		{
			SaveFileDialog fd = null;
			string FPath = null;
			AppRes appres;
			int SaveVer;

			this.SaveNote();
			this.SaveLinks();
			appres = new AppRes();
			fd = new SaveFileDialog();
			fd.DefaultExt = "tnx";
			FPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			if(this.CurFile.FileName != null)
				FPath = Path.GetDirectoryName(CurFile.FileName);

			fd.InitialDirectory = FPath;

			fd.Filter = appres.GetString("SaveTnxFilter");

			//set the default index to the standard file if the program mode
			//is standard only and the loaded file is standard mode
			if(AppData.AppConf.FeatureMode == FeatureModes.StandardOnly &&
				CurFile.SaveVersion == 600)
			{
				fd.FilterIndex = 2;
			}

			if(fd.ShowDialog(this) == DialogResult.Cancel)
				return;

			// The new name and read-only state are set before Save runs, so they stay set even if
			// the save fails.
			CurFile.FileName = fd.FileName;
			CurFile.ReadOnly = false;

			//determine the file version to save. Premium mode always saves to 6.1
			if(fd.FilterIndex == 1)
				SaveVer = 610;
			else
				SaveVer = 600;

			if(CurFile.Save(SaveVer))
			{
				AppConf.LastFile = CurFile.FileName;
				// bNoToolClick is raised only while the SaveFile tool state changes and is cleared
				// straight after.
				this.bNoToolClick = true;
				this.BarMgr.Tools["SaveFile"].SharedProps.Enabled = CurFile.ReadOnly == false;

				bNoToolClick = false;

				AddToRecentList(CurFile.FileName);

				this.AppData.AppConf.LastFile = CurFile.FileName;

				DisplayWindowTitle(Path.GetFileName(CurFile.FileName));
			}
		}

		/// <summary>
		/// Redraws the alternate tree for the selected item's branch. It does nothing unless the
		/// pane exists and is open, a selected node carries an item, and the main tree is in the
		/// default view. The tab selected in AltViewTab picks the view type.
		/// </summary>
		private void LoadAltView()
		{
			if(this.DockMgr.PaneFromKey("AltView") == null)
				return;

			if (this.DockMgr.PaneFromKey("AltView").Closed)
				return;

			if(MainTree.SelectedNodes.Count == 0)
				return;

			UltraTreeNode ANode = this.hMainTree.GetSelectedNode();
			if (ANode == null)
				return;

			if (ANode.Tag == null)
				return;

			if (this.CurFile.View != ViewType.DefaultView)
				return;

			BasicItem Item = (BasicItem)ANode.Tag;
			ViewType ViewTyp = this.GetAltViewType();

			ViewDisplay Display = new ViewDisplay(AppData);
			Display.DisplayAltView(AltTree, Item, ViewTyp);
		}
		
		/// <summary>
		/// Prepares the alternate-tree menu. The order tool for OtherSort is found through
		/// Configs.Orders and checked, and the direction tool is checked from OtherSortAsc. Expand
		/// is enabled only for a first selected node that has children and is collapsed; collapse
		/// only for one that has children and is expanded.
		/// </summary>
		private void BeforeAltMenu()
		{
			Infragistics.Win.UltraWinToolbars.StateButtonTool OrderTool;
			OrderTool = (Infragistics.Win.UltraWinToolbars.StateButtonTool) this.BarMgr.Tools[Configs.Orders[this.CurFile.OtherSort]];
			OrderTool.InitializeChecked(true);

			string SortDirKey = this.CurFile.OtherSortAsc ? "Ascending" : "Descending";
			StateButtonTool DirTool =
				(StateButtonTool) this.BarMgr.Tools[SortDirKey];
			DirTool.InitializeChecked(true);

			this.BarMgr.Tools["Ascending"].SharedProps.Enabled = true;
			this.BarMgr.Tools["Descending"].SharedProps.Enabled = true;

            this.BarMgr.Tools["AltExpand"].SharedProps.Enabled =
                AltTree.SelectedNodes.Count != 0 && AltTree.SelectedNodes[0].Nodes.Count > 0
                && AltTree.SelectedNodes[0].Expanded == false;
            this.BarMgr.Tools["AltCollapse"].SharedProps.Enabled =
                AltTree.SelectedNodes.Count != 0 && AltTree.SelectedNodes[0].Nodes.Count > 0
                && AltTree.SelectedNodes[0].Expanded == true;
		}


		/// <summary>
		/// Expand and collapse act on the first selected node; BeforeAltMenu enables those tools
		/// only when such a node has children.
		/// </summary>
		private void OnAltTreeMenu(string Key)
		{
			if (String.CompareOrdinal(Key, "AltExpand") == 0)
			{
				AltTree.SelectedNodes[0].Expanded = true;
			}
			else if (String.CompareOrdinal(Key, "AltCollapse") == 0)
			{
				AltTree.SelectedNodes[0].Expanded = false;
			}
			else if (String.CompareOrdinal(Key, "AltExpandAll") == 0)
			{
				AltTree.ExpandAll();
			}
			else if (String.CompareOrdinal(Key, "AltCollapseAll") == 0)
			{
				AltTree.CollapseAll();
			}
		}

		/// <summary>
		/// Completes an inline rename. NameBox.Tag holds the node being edited, and null means no
		/// rename is pending. Empty text keeps the old name, but the editor is still hidden, the
		/// navigation bar still moves to the item, and the toolbars are re-enabled.
		/// </summary>
		private void RenameItem()
		{
			BasicItem Item = null;
			UltraTreeNode ANode = null;

			if(NameBox.Tag == null)
				return;

			ANode = (UltraTreeNode)NameBox.Tag;
			Item = (BasicItem)ANode.Tag;

			this.NameBox.Visible = false;

			if (NameBox.TextLength > 0)
			{
				Item.Name = NameBox.Text;

				ViewDisplay Display = new ViewDisplay(AppData);
				// The exact type is compared, so only a StdItem goes through UpdateItem; every
				// other item type, subclasses of StdItem included, is redrawn as a folder item.
				if (Item.GetType() == typeof(StdItem))
					UpdateItem((StdItem)Item, ANode.Key, UpdateTypes.ViewUpdate);
				else
					Display.UpdateFolderItem(MainTree, ANode);

				CurFile.Modified = true;

				if (ANode == this.hMainTree.GetRoot())
					this.NavBar.RootLocation.DisplayText = NameBox.Text.Replace("\\", "/");
			}

			this.NavBar.NavigateTo(Item.GetFullUniquePath(), false, false);

			NameBox.Tag = null;
			this.BarMgr.Enabled = true;
		}

		private ViewType GetAltViewType()
		{
			ViewType Result = ViewType.DefaultView;

			// Tab positions 0 to 3 map to the views. Any other index returns DefaultView.
			switch (this.AltViewTab.SelectedTab.Index)
			{
                case 0:
                    Result = ViewType.CategoryView;
                    break;
                case 1:
                    Result = ViewType.DueDateView;
                    break;
                case 2:
                    Result = ViewType.PriorityView;
                    break;
                case 3:
                    Result = ViewType.ProgressView;
                    break;
			}

			return Result;
		}

		/// <summary>
		/// Enables or disables all six order tools together.
		/// </summary>
		private void ResetOrderMenu(bool bSet)
		{
			this.BarMgr.Tools["OrderName"].SharedProps.Enabled = bSet;
			this.BarMgr.Tools["OrderCategory"].SharedProps.Enabled = bSet;
			this.BarMgr.Tools["OrderPriority"].SharedProps.Enabled = bSet;
			this.BarMgr.Tools["OrderDue"].SharedProps.Enabled = bSet;
			this.BarMgr.Tools["OrderCreation"].SharedProps.Enabled = bSet;
			this.BarMgr.Tools["OrderManual"].SharedProps.Enabled = bSet;
		}

		/// <summary>
		/// Text is accepted. With the Ctrl key state bit (8) held the effect is Copy, otherwise
		/// Move; any other data gets None. The effect is kept for DragDrop, and the caret moves to
		/// the character under the pointer, whose screen position is converted to NoteBox
		/// coordinates first.
		/// </summary>
		private void NoteBox_DragOver(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.Text))
			{
				if ((e.KeyState & 8) == 8)
				{
					e.Effect = DragDropEffects.Copy;
				}
				else
				{
					e.Effect = DragDropEffects.Move;
				}
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
			this.mDragEffect = e.Effect;
			Point DropPoint = new Point(e.X, e.Y);
			DropPoint = this.NoteBox.PointToClient(DropPoint);
			int iCharIndex = this.NoteBox.GetCharIndexFromPosition(DropPoint);
			this.NoteBox.SelectionLength = 0;
			this.NoteBox.SelectionStart = iCharIndex;
		}

		/// <summary>
		/// Only non-empty text is dropped. mDragStart above -1 means the drag began in this box.
		/// </summary>
		private void NoteBox_DragDrop(object sender, DragEventArgs e)
		{
			object DropData = null;
			if ((e.Data.GetData(DataFormats.Text) != null) && (e.Data.GetData(DataFormats.Text).ToString() != string.Empty))
			{
				int iDropPos = this.NoteBox.SelectionStart;
				// A drop inside the source range, ends included, is ignored. Example: start 10 and
				// length 5 ignore drops at positions 10 through 15.
				if ((this.mDragStart > -1) && ((iDropPos >= this.mDragStart) && (iDropPos <= (this.mDragStart + this.mDragLen))))
				{
					return;
				}
				DropData = e.Data.GetData(DataFormats.Text);
				try
				{
					// Plain-text notes get the text as is. Rich notes try it as RTF, and an
					// ArgumentException from data that is not RTF falls back to inserting it as
					// plain text.
					if (this.AppData.CurFile.NoteType == NoteTypes.PlainText)
					{
						this.NoteBox.SelectedText = DropData.ToString();
					}
					else
					{
						this.NoteBox.SelectedRtf = DropData.ToString();
					}
				}
				catch (ArgumentException)
				{
					this.NoteBox.SelectedText = DropData.ToString();
				}
				// For a move the source is deleted after the insert. A drop before the source
				// pushes it right by mDragLen: start 20, length 5, drop at 3 moves the source to
				// 25. A drop after leaves it where it was.
				if ((this.mDragStart > -1) && (this.mDragEffect == DragDropEffects.Move))
				{
					int iShift;
					if (iDropPos < this.mDragStart)
					{
						iShift = this.mDragLen;
					}
					else
					{
						iShift = 0;
					}
					this.NoteBox.SelectionStart = this.mDragStart + iShift;
					this.NoteBox.SelectionLength = this.mDragLen;
					this.NoteBox.SelectedText =  string.Empty;
				}
				// The drag state is cleared so the next drop is not treated as coming from this
				// box.
				this.mDragStart = -1;
				this.mDragLen = 0;
			}
		}


		/// <summary>
		/// Returns true when it is fine to go on, i.e. nothing was modified, the save cleared
		/// Modified, or the user chose No. Returns false on Cancel or when a save left the file
		/// modified.
		/// </summary>
		private bool SaveChanges()
		{
			StringBuilder Msg= null;
			AppRes appres = null;
			DialogResult dr;
			string FileName;
			bool bRet = true;

			// The alternate tab index is recorded in the configuration before any prompt, so it is
			// kept even when the user cancels.
			AppData.AppConf.BranchViewTab = this.AltViewTab.SelectedTab.Index;

			this.SaveLinks();
			this.SaveNote();

			if (CurFile.Modified)
			{
				if (AppConf.AutoSave)
				{
					this.OnSave();
					bRet = !CurFile.Modified;
				}
				else
				{
					appres = new AppRes();
					Msg = new StringBuilder();
				
					if (CurFile.FileName == null)
						FileName = appres.GetString("Untitled");
					else 
						FileName = Path.GetFileName(CurFile.FileName);

					Msg.AppendFormat(appres.GetString("AskFileSave"), FileName);

					dr = MessageBox.Show(Msg.ToString(), Application.SafeTopLevelCaptionFormat, 
						MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				
					// Cancel, or a save that did not happen, returns false. No discards the changes,
					// and AutoSave saves without asking.
					if (dr == DialogResult.Cancel)
						bRet = false;
					else if(dr == DialogResult.Yes)
					{
						this.OnSave();			
						bRet = !CurFile.Modified;
					}
				}
			}
			return bRet;
		}
	}
}
