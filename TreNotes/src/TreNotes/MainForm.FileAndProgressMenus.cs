/*
 * Handles the main window's File and Progress menu commands, each identified by a string key.
 * OnFileMenu compares the key ordinally against every command name and runs only the matching
 * branch; a key that matches none does nothing. Branches that replace or merge the open document
 * call SaveChanges first and stop when it returns false. File dialogs start in the current file's
 * folder when it has a name, otherwise in the user's Personal folder. The print, preview and
 * item-export branches save CurFile.Modified and put it back after their UI refreshes, and
 * OnProgressMenu turns a Prg key into a percentage for SetNodeProgress.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security;
using System.Drawing.Printing;
using Microsoft.Win32;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using RichTextSupport;

namespace TreNotes
{
	internal partial class MainForm : Form, IMessageFilter
	{
		#region File Menu Functions
		/// <summary>
		/// The comparison is ordinal, so keys are case-sensitive and culture-independent. The
		/// shared resources instance is used only by the OpenFile and Import branches; the other
		/// branches create their own AppRes.
		/// </summary>
		void OnFileMenu(string Key)
		{
			AppRes resources = new AppRes();

			if (string.CompareOrdinal(Key, "OpenFile") == 0) {
				// A false result leaves the current file loaded and shows no dialog.
				if (!SaveChanges())
					return;

                OpenFileDialog open = new OpenFileDialog();
                
                open.DefaultExt = "tnx";
                // Folder choice: the directory of CurFile.FileName when the file has a name,
                // otherwise the Personal folder. The export and import branches below repeat this
                // rule.
                string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                if ( CurFile.FileName != null )
                    path = System.IO.Path.GetDirectoryName( CurFile.FileName );
                open.InitialDirectory = path;
                open.Filter = resources.GetString("TnxFilter");
                if ( open.ShowDialog( this )  == System.Windows.Forms.DialogResult.Cancel )
					return;

				LoadFile(open.FileName);
			}
			else if (string.CompareOrdinal(Key, "Exit") == 0)
				this.Close();
			else if (string.CompareOrdinal(Key, "SaveFile") == 0)
				OnSave();
			else if ( string.CompareOrdinal( Key, "SaveAs" ) == 0 )
				OnSaveAs();
			else if (string.CompareOrdinal(Key, "RecentList") == 0) {
				// The selected list item's Key is passed to LoadFile as the path, and only after
				// SaveChanges agrees.
				ListTool RecentTool = (ListTool)BarMgr.Tools["RecentList"];
				if (SaveChanges())
					LoadFile(RecentTool.SelectedItem.Key);
			}
			else if (string.CompareOrdinal(Key, "Password") == 0) {
				// The using block disposes the password form on every exit, including the early
				// return on Cancel.
				using (ChgPwdForm f = new ChgPwdForm(false)) {
					f.CurPwd = CurFile.Password;
					if ( f.ShowDialog( this ) == System.Windows.Forms.DialogResult.Cancel )
						return;

					// The hash of the new password is stored, not its text. Modified is set so the
					// change is written on the next save.
					CurFile.Password = DataFile.GetPasswordHash(f.NewPwd);
					CurFile.Modified = true;
				}
			}
			else if (string.CompareOrdinal(Key, "PrintPreview") == 0 ) {
				// SaveNote and SaveLinks run before bModified is read. Any change they make to the
				// flag is therefore kept, and only changes made while printing are undone at the
				// end.
				SaveNote();
				SaveLinks();
				PrintDocument doc = null;
				bool bUsePrintList = false;
				bool bModified = CurFile.Modified;
				
				try {
					// With the note editor focused, only its content is previewed through
					// RichTextPrintDoc. Otherwise the print options dialog chooses a tree branch.
					if (NoteBox.Focused)
						doc = new RichTextPrintDoc(NoteBox);
					else {
						PrintOptionForm dlg = new PrintOptionForm(AppData);
						if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
							return;
						UltraTreeNode node;
						// PrintRange is read after the options dialog closes. A value of 0 prints
						// from the tree root, and any other value prints from the selected node.
						if (AppData.AppConf.PrintingOptions.PrintRange == 0)
							node = hMainTree.GetRoot();
						else
							node = hMainTree.GetSelectedNode();

						doc = new PrintListDoc(AppData, NoteBox, node);
						// This flag tells the code after the try block to call LoadNote, because
						// the list document was built from the tree while sharing NoteBox.
						bUsePrintList = true;
					}

					// The page settings object is AppConf.PageInfo itself, the same one the
					// PageSetup branch edits.
					doc.DefaultPageSettings = AppConf.PageInfo;
					UltraPrintPreviewDialog pdlg = new UltraPrintPreviewDialog();
					pdlg.UseAntiAlias = true;
					pdlg.Document = doc;
					// The preview window takes the main window's position and size.
					pdlg.Left = this.Left;
					pdlg.Top = this.Top;
					pdlg.Width = this.Width;
					pdlg.Height = this.Height;
					pdlg.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
					pdlg.ShowDialog(this);
				}
				catch (Exception ex) {
					MessageBox.Show(ex.Message, 
						Application.SafeTopLevelCaptionFormat,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
				if (bUsePrintList)
				{
					LoadNote();
				}
				
				CurFile.Modified = bModified;
			}
			else if (string.CompareOrdinal(Key, "PageSetup") == 0) {
				// AllowPrinter is false, so this dialog edits only AppConf.PageInfo, which later
				// previews and prints use.
				PageSetupDialog dlg = new PageSetupDialog();
				dlg.AllowPrinter = false;
				dlg.PageSettings = AppConf.PageInfo;
				dlg.ShowDialog(this);
			}
			else if ( string.CompareOrdinal( Key, "Print") == 0 ) {
				SaveNote();
				SaveLinks();
				bool bUseList = false;
				bool bModified = CurFile.Modified;

				PrintDocument doc = null;
				// Chooses between the same two documents as the preview branch, but the options
				// dialog appears before any try block.
				if (!NoteBox.Focused)
				{
					PrintOptionForm dlg = new PrintOptionForm(AppData);
					if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
						return;
					UltraTreeNode node;
					if (AppData.AppConf.PrintingOptions.PrintRange == 0)
						node = hMainTree.GetRoot();
					else
						node = hMainTree.GetSelectedNode();

					doc = new PrintListDoc(AppData, NoteBox, node);
					bUseList = true;
				}
				else
					doc = new RichTextPrintDoc(NoteBox);
				doc.DefaultPageSettings = AppConf.PageInfo;
				// Only Win32Exception is caught around the print dialog and the print call.
				try {
					System.Windows.Forms.PrintDialog dlg = new System.Windows.Forms.PrintDialog();
					dlg.Document = doc;
					if ( dlg.ShowDialog( this ) == System.Windows.Forms.DialogResult.OK ) {
						Cursor.Current = Cursors.WaitCursor;
						// The printer chosen in the dialog is copied onto the document before
						// Print. The wait cursor covers the whole print call.
						doc.PrinterSettings = dlg.PrinterSettings;
						doc.Print();
						Cursor.Current = Cursors.Default;
					}
				}
				catch ( System.ComponentModel.Win32Exception ex ) {
					MessageBox.Show( ex.Message, 
						Application.SafeTopLevelCaptionFormat,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
				if (bUseList)
				{
					LoadNote();
				}
				CurFile.Modified = bModified;
			}
			else if ( string.CompareOrdinal( Key, "ExportItems" ) == 0 ) {
				ExpItemsForm ExpDlg = new ExpItemsForm(AppData);
				if (ExpDlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
					UltraTreeNode node = hMainTree.GetSelectedNode();
					AppRes res = new AppRes();
					// With the root selected, export type 2 is refused with a warning, and no file
					// dialog is shown.
					if (node == hMainTree.GetRoot() && ExpDlg.iType == 2)
					{
						MessageBox.Show(res.GetString("CantExpRoot"),
							Application.SafeTopLevelCaptionFormat,
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
					}
					else
					{
						SaveFileDialog dlg = new SaveFileDialog();

						dlg.DefaultExt = "tnx";
						string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
						if (CurFile.FileName != null)
							path = System.IO.Path.GetDirectoryName(CurFile.FileName);
						dlg.InitialDirectory = path;
						dlg.Filter = res.GetString("TnxFilter");
						if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
							return;

						Cursor.Current = Cursors.WaitCursor;

						// The export starts from the item behind the selected node, using the
						// type, item selection and delete-after flag chosen in ExpItemsForm.
						ItemExport itemExport = new ItemExport(AppData, ExpDlg.iType, ExpDlg.ItemsToSave, ExpDlg.bDeleteAfter);
						itemExport.ExportItems(dlg.FileName, (BasicItem)node.Tag);

						// The flag is read after the export, so only the view rebuild and the
						// history cleanup that follow are undone.
						bool bModified = AppData.CurFile.Modified;
						OnViewMenu("ViewDefault");

						// History nodes whose items report IsDeleted are gathered first and
						// removed in a second loop, so HistoryView.Nodes is not changed while it
						// is being enumerated.
						List<UltraTreeNode> deletedNodes = new List<UltraTreeNode>();
						foreach (UltraTreeNode historyNode in HistoryView.Nodes)
						{
							StdItem item = (StdItem)historyNode.Tag;
							if (item.IsDeleted())
								deletedNodes.Add(historyNode);
						}
						foreach (UltraTreeNode deletedNode in deletedNodes)
							deletedNode.Remove();

						AppData.CurFile.Modified = bModified;

						Cursor.Current = Cursors.Default;
					}
				}
			}
			else if (string.CompareOrdinal(Key, "NewFile") == 0) {
				if (!SaveChanges())
					return;
				NewFileForm dlg;

				FeatureModes iMode;
				
				iMode = AppData.AppConf.FeatureMode;

				// Standard-only and AnTreNotes-only modes always create plain-text files without asking.
				if (iMode == FeatureModes.StandardOnly || iMode == FeatureModes.AnTreNotesOnly)
				{
					CreateNewFile(NoteTypes.PlainText);
				}
				else
				{
					// The second argument holds the same kind of value that the Import branch
					// passes from AppConf.ImportDefaultNoteType.
					dlg = new NewFileForm(AppData, 0);
					if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
						CreateNewFile(dlg.NoteType);
				}
			}
			else if ( string.CompareOrdinal( Key, "ExportView" ) == 0 )
            {

                TextExportForm dlg = new TextExportForm(AppConf, "ExportView", "IndentChar", 0 );
                if ( dlg.ShowDialog( this ) == System.Windows.Forms.DialogResult.OK ) {
					AppRes res = new AppRes();  
                    SaveFileDialog save = new SaveFileDialog();
                    save.DefaultExt = "txt";
                    string path = System.Environment.GetFolderPath( System.Environment.SpecialFolder.Personal );
                    if ( CurFile.FileName != null )
                        path = System.IO.Path.GetDirectoryName( CurFile.FileName );
                    save.InitialDirectory = path;
					// FilterIndex is 1-based. The switch below expects TNoteExpFilter to supply
					// entries 1 and 2, which makes the appended RTF entry index 3.
					save.Filter = res.GetString("TNoteExpFilter") + "|Rich Text Format (*.rtf)|*.rtf";
                    if ( save.ShowDialog( this ) == System.Windows.Forms.DialogResult.Cancel )
                        return;

					Cursor.Current = Cursors.WaitCursor;

					switch (save.FilterIndex) 
					{
						case 1:
						case 2:
						{
							// The third argument is true only for filter entry 2.
							TextExport doc = new TextExport(AppData, save.FileName, save.FilterIndex == 2, true);
							// The default view exports from Root alone, and every other view also
							// passes the view so the export follows it.
							switch (CurFile.View) 
							{
								case ViewType.DefaultView:
									doc.ExportView(CurFile.Root);
									break;
								default:
									doc.ExportView(CurFile.Root, CurFile.View);
									break;
							}
							break;
						}
						case 3:
						{
							RtfExport doc = new RtfExport(AppData);
							switch (CurFile.View) 
							{
								case ViewType.DefaultView:
									doc.ToRtf(save.FileName, CurFile.Root);
									break;
								default:
									doc.ToRtf(save.FileName, CurFile.Root, CurFile.View);
									break;
							}
							break;
						}
					}
					Cursor.Current = Cursors.Default;
				}
			}
			else if ( string.CompareOrdinal( Key, "ExportXml" ) == 0) 
			{
				AppRes res = new AppRes();  
                SaveFileDialog save = new SaveFileDialog();
                save.DefaultExt = "xml";
                string path = System.Environment.GetFolderPath( System.Environment.SpecialFolder.Personal );
                if ( CurFile.FileName != null )
                    path = System.IO.Path.GetDirectoryName( CurFile.FileName );
                save.InitialDirectory = path;
				save.Filter = res.GetString("XmlFilter");
                if ( save.ShowDialog( this ) == System.Windows.Forms.DialogResult.Cancel )
                    return;

				XmlExport doc = new XmlExport(AppData);

				Cursor.Current = Cursors.WaitCursor;
				
				// XML export always starts from the root, whatever view is active.
				doc.ToXml(save.FileName, CurFile.Root);

				Cursor.Current = Cursors.Default;
			}
			else if (string.CompareOrdinal(Key, "ExportLinks") == 0) 
			{
				TextExportForm dlg = new TextExportForm(AppConf, "ExportLinkNote" , "LevelSep", 1);
				if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) 
                {
					AppRes res = new AppRes();  
                    SaveFileDialog save = new SaveFileDialog();
                    save.DefaultExt = "txt";
                    string path = System.Environment.GetFolderPath( System.Environment.SpecialFolder.Personal );
                    if ( CurFile.FileName != null )
                        path = System.IO.Path.GetDirectoryName( CurFile.FileName );
                    save.InitialDirectory = path;
                    save.Filter = res.GetString("TNoteExpFilter");  


                    if (save.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel) 
                        return;

					// This filter has only the TNoteExpFilter entries, so FilterIndex 2 selects
					// the second text format and RTF is not offered.
					TextExport doc = new TextExport(AppData, save.FileName, save.FilterIndex == 2, true);
					Cursor.Current = Cursors.WaitCursor;
					doc.ExportViewLinks(CurFile.Root);
					Cursor.Current = Cursors.Default;
				}
			}
			else if (string.CompareOrdinal(Key, "ExportNotes") == 0) 
			{
				TextExportForm dlg = new TextExportForm(AppConf, "ExportLinkNote" , "LevelSep", 1);
				if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) 
                {
					AppRes res = new AppRes();  
                    SaveFileDialog save = new SaveFileDialog();
                    save.DefaultExt = "txt";
                    string path = System.Environment.GetFolderPath( System.Environment.SpecialFolder.Personal );
                    if ( CurFile.FileName != null )
                        path = System.IO.Path.GetDirectoryName( CurFile.FileName );
                    save.InitialDirectory = path;
					save.Filter = res.GetString("TNoteExpFilter") + "|Rich Text Format (*.rtf)|*.rtf";
                    if ( save.ShowDialog( this ) == System.Windows.Forms.DialogResult.Cancel )
                        return;

					Cursor.Current = Cursors.WaitCursor;

					// Same index mapping as ExportView: entries 1 and 2 produce text through
					// TextExport, and entry 3 produces RTF.
					switch (save.FilterIndex) 
					{
						case 1:
						case 2:
						{
							TextExport doc = new TextExport(AppData, save.FileName, save.FilterIndex == 2, true);
							doc.ExportViewNotes(CurFile.Root);
							break;
						}
						case 3:
						{
							RtfExport doc = new RtfExport(AppData);
							doc.ExportViewNotes(save.FileName, AppData.CurFile.Root);
							break;
						}	
					}
								
					Cursor.Current = Cursors.Default;
				}
			}
			else if (string.CompareOrdinal(Key, "CloseFile") == 0) 
			{
				if (!SaveChanges())
					return;
				// Runs only after SaveChanges agrees, and replaces the current document with a new
				// default one.
				NewDefaultFile();
			}
			else if (string.CompareOrdinal(Key, "Reload") == 0) 
			{
				AppRes res = new AppRes();  
				// Reload uses a confirmation box instead of SaveChanges. Pressing OK reloads
				// CurFile.FileName from disk and drops unsaved edits.
				if (MessageBox.Show(res.GetString("AskReload"), 
					Application.SafeTopLevelCaptionFormat,
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Warning)	== System.Windows.Forms.DialogResult.OK)
					LoadFile(CurFile.FileName);
			}
			else if ( string.CompareOrdinal( Key, "Import" ) == 0 ) {
				if (!SaveChanges())
					return;

				OpenFileDialog dlg = new OpenFileDialog();

                dlg.DefaultExt = "txt";
                string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                if ( CurFile.FileName != null )
                    path = System.IO.Path.GetDirectoryName( CurFile.FileName );
                dlg.InitialDirectory = path;
                dlg.Filter = resources.GetString("ImportFilter");
                if ( dlg.ShowDialog( this ) == System.Windows.Forms.DialogResult.Cancel )
					return;

				Cursor.Current = Cursors.WaitCursor;
				// Index 1 imports a text list and index 3 imports XML; both write a new file and
				// load it in place of the current one. Index 2 merges another data file into the
				// current tree.
				switch ( dlg.FilterIndex ) 
                {
					case 1:
					{
						NoteTypes iNoteType;

						FeatureModes iMode;
				
						iMode = AppData.AppConf.FeatureMode;

						// Uses the same feature-mode rule as NewFile: these modes import as plain
						// text without asking.
						if (iMode == FeatureModes.StandardOnly || iMode == FeatureModes.AnTreNotesOnly)
							iNoteType = NoteTypes.PlainText;
						else
						{
							NewFileForm dlgNote;
							dlgNote = new NewFileForm(AppData, AppData.AppConf.ImportDefaultNoteType);
							if (dlgNote.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
								return;
							iNoteType = dlgNote.NoteType;
						}

						TxtImport doc = new TxtImport();
						// A null path means no file was produced, so the current document stays
						// loaded.
						string file = doc.ImportTextList(dlg.FileName, iNoteType, AppConf.ImportDefaultIcon);
						
						if (file != null)
							LoadFile(file);
						break;
					}
					case 2:
					{
						DataFile file = new DataFile(dlg.FileName);

						// OnCheckPassword answers the loader's password check when the imported
						// file is protected.
						file.CheckPassword += new DataFile.CheckPasswordEventHandler(OnCheckPassword);

						// Only Failed and Success are handled. Any other result leaves the current
						// tree unchanged.
						switch (file.Load())
						{
							case DataFile.LoadResult.Failed:
							{
								MessageBox.Show(resources.GetString("FileOpenFailed"), 
									Application.SafeTopLevelCaptionFormat,
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
								break;
							}

							case DataFile.LoadResult.Success:
							{
								// Notes in the imported branch are converted to the current file's
								// note type before insertion. The converter is disposed once
								// conversion finishes.
								if (file.NoteType != AppData.CurFile.NoteType)
								{
									using ( RtfConverter cvt = new RtfConverter() ) 
									{
										DataFile.ConvertBranchNotes(cvt, file.NoteType, CurFile.NoteType, file.Root); 
									}
								}

								//Get the correct position where it should be inserted
								UltraTreeNode targetNode = hMainTree.GetSelectedNode();
								// The selected node's item receives every top-level item of the
								// imported file as a child.
								BasicItem TargetItem = (BasicItem)targetNode.Tag;

								IEnumerator e = file.Root.GetEnumerator();
								{
									Hashtable Keys = CurFile.GetKeys();
									// RefreshCreationDates receives the current file's key table
									// before any imported item is added.
									file.RefreshCreationDates(file.Root, Keys);

									while ( e.MoveNext() ) 
									{
										StdItem item = (StdItem)e.Current;

										TargetItem.Add(item);
									}
									TargetItem.Expanded = true;
									// The manual sort key leaves the children in insertion order.
									if (TargetItem.SortKey != SortType.SortManual)
										TargetItem.SortChildren( new ItemComparer( TargetItem.SortKey, 
											TargetItem.Ascending ) );

									// Rebuilding the default view recreates the tree nodes. The
									// node is then found again by its key,
									// TargetItem.GetHashCode() as a string, which assumes tree
									// keys are built that way.
									OnViewMenu("ViewDefault");
									NavBar.RootLocation.ResetLocations(true);

									//Select targetNode after refreshing
									int iKey = TargetItem.GetHashCode();
									targetNode = MainTree.GetNodeByKey(iKey.ToString());
									targetNode.Selected = true;
									MainTree.ActiveNode = targetNode;

									// Marked modified even when the import added no items.
									CurFile.Modified = true;
								}
								break;
							}
						}
						break;
					}
					case 3:
					{
						NoteTypes iNoteType;

						FeatureModes iMode;
				
						iMode = AppData.AppConf.FeatureMode;

						if (iMode == FeatureModes.StandardOnly || iMode == FeatureModes.AnTreNotesOnly)
							iNoteType = NoteTypes.PlainText;
						else
						{
							NewFileForm dlgNote;
							dlgNote = new NewFileForm(AppData, AppData.AppConf.ImportDefaultNoteType);
							if (dlgNote.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
								return;
							iNoteType = dlgNote.NoteType;
						}

						XmlImport doc = new XmlImport(AppData);
						string file = doc.ImportXml(dlg.FileName, iNoteType);
						
						if (file != null)
							LoadFile(file);
						break;
					}
				}
				Cursor.Current = Cursors.Default;
            }
		}
		#endregion

		#region Progress Menu Functions
		void OnProgressMenu(string Key)
		{
			// Each Prg key maps to a fixed percentage; for example "Prg25" calls
			// SetNodeProgress(25). Any other key does nothing.
			if (string.CompareOrdinal(Key, "Prg0") == 0)
				SetNodeProgress(0);
			else if (string.CompareOrdinal(Key, "Prg10") == 0)
				SetNodeProgress(10);
			else if (string.CompareOrdinal(Key, "Prg25") == 0)
				SetNodeProgress(25);
			else if (string.CompareOrdinal(Key, "Prg50") == 0)
				SetNodeProgress(50);
			else if (string.CompareOrdinal(Key, "Prg75") == 0)
				SetNodeProgress(75);
			else if (string.CompareOrdinal(Key, "Prg90") == 0)
				SetNodeProgress(90);
			else if (string.CompareOrdinal(Key, "Prg100") == 0)
				SetNodeProgress(100);
		}
		#endregion
	}
}
