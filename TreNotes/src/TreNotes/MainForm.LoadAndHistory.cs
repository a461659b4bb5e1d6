/*
 * Loads and creates note files in the main window and keeps its side panels and menus in step with
 * the current file. LoadFile and CreateNewFile both install a new DataFile as CurFile and
 * AppData.CurFile, empty the note box before switching its rich edit text mode, clear the history
 * list, reset the navigation bar root, and hook the file's change and password events. Dock layout
 * is saved to and restored from a per-user file. bNoToolClick is raised around code that sets tool
 * states. Reminders are reloaded on a background thread after RemindObj is closed. History entries
 * are tree nodes whose Tag holds the item, with the newest at index 0.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Infragistics.Shared;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;


namespace TreNotes {
    internal partial class MainForm : System.Windows.Forms.Form, IMessageFilter {
        /// <summary>
        /// Holds the single Win32 call used here, which switches the note box between plain and
        /// rich text mode.
        /// </summary>
        private static class NativeMethods {
            /// <summary>
            /// Rich edit message that sets the text mode. It only takes effect while the control
            /// holds no text, so callers empty NoteBox before sending it.
            /// </summary>
            internal const uint EM_SETTEXTMODE = 0x0459;

            [DllImport("user32.dll")]
            internal static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        }

        /// <summary>
        /// Writes the dock manager's layout to DockLayout.dat under a TreNotes folder in the user's
        /// application data folder, creating the folder first if needed. LoadDockLayout reads the
        /// same path.
        /// </summary>
        private void SaveDockLayout() {
            string LayoutFolder = null;
            DirectoryInfo Dir = null;


            LayoutFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "TreNotes";

            Dir = new DirectoryInfo(LayoutFolder);
            if (! Dir.Exists) {
                Dir.Create();
            }

            string LayoutFile = LayoutFolder + "\\" + "DockLayout.dat";

            // An IOException while writing is ignored, so the previous layout file, if any, stays
            // in place. Other exceptions reach the caller.
            try {
                DockMgr.SaveAsBinary(LayoutFile);
            }
            catch (IOException) { }
        }
        /// <summary>
        /// Restores the dock layout saved by SaveDockLayout, then makes each pane's toolbar state
        /// button match whether that pane is visible.
        /// </summary>
        private void LoadDockLayout() {
            string LayoutFile = null;
            DockableControlPaneEnumerator enumControls = null;

            LayoutFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "TreNotes" + "\\" + "DockLayout.dat";

            // Without a saved layout file, the designer layout stays as it is and only the button
            // states are synced.
            if (File.Exists(LayoutFile)) {
                try {
                    // An IOException keeps the current layout. Any other failure, such as an
                    // unreadable file, falls back to DefaultDock.udm beside the executable. That
                    // fallback load has no handler of its own, so its errors reach the caller.
                    DockMgr.LoadFromBinary(LayoutFile);
                }
                catch (IOException) { }
                catch (Exception) {
                    LayoutFile = Path.Combine(Application.StartupPath, "DefaultDock.udm");
                    DockMgr.LoadFromBinary(LayoutFile);
                }
            }
            // Each pane key is used as the key of a StateButtonTool. If a key has no matching tool
            // and the lookup throws ArgumentException, the loop stops there and later panes keep
            // their buttons' previous state.
            try {
                bNoToolClick = true;
                enumControls = DockMgr.ControlPanes.GetEnumerator();
                while (enumControls.MoveNext()) {
                    ((StateButtonTool)BarMgr.Tools[enumControls.Current.Key]).InitializeChecked(enumControls.Current.IsVisible);
                }
            }
            catch (ArgumentException) {

            }
            finally {
                // Cleared in finally so the flag is reset even when the loop stops early.
                bNoToolClick = false;
            }
        }
        /// <summary>
        /// Runs before the File menu opens. Export is enabled only when the root has child nodes.
        /// Reload is enabled only when the file has a name. Import and ExportItems are enabled only
        /// in the default view.
        /// </summary>
        private void BeforeFileMenu() {
            if (hMainTree.GetRoot().Nodes.Count > 0) {
                BarMgr.Tools["Export"].SharedProps.Enabled = true;
            }
            else {
                BarMgr.Tools["Export"].SharedProps.Enabled = false;
            }
            BarMgr.Tools["Reload"].SharedProps.Enabled = CurFile.FileName != null;
            if (CurFile.View == ViewType.DefaultView) {
                BarMgr.Tools["Import"].SharedProps.Enabled = true;
            }
            else {
                BarMgr.Tools["Import"].SharedProps.Enabled = false;
            }
            if (CurFile.View == ViewType.DefaultView) {
                BarMgr.Tools["ExportItems"].SharedProps.Enabled = true;
            }
            else {
                BarMgr.Tools["ExportItems"].SharedProps.Enabled = false;
            }
        }
        /// <summary>
        /// Tears down the find-item dialog when it closes. A Yes result redraws the current view.
        /// The dialog is disposed and the field is nulled, so the next search creates a fresh
        /// dialog.
        /// </summary>
        private void FindItemDlgClosed(System.Object sender, System.EventArgs e) {
            if (FindItemDlg.DialogResult == DialogResult.Yes) {
                DisplayView();
            }
            RemoveOwnedForm(FindItemDlg);

            FindItemDlg.Dispose();
            FindItemDlg = null;
            // Brings the main window forward again after the owned dialog goes away.
            Activate();
        }
        /// <summary>
        /// Same teardown as FindItemDlgClosed, but with no view refresh. Ownership is removed
        /// before the null check.
        /// </summary>
        private void FindFilesDlgClosed(System.Object sender, System.EventArgs e) {
            RemoveOwnedForm(FindFilesDlg);

            if (FindFilesDlg != null) {
                FindFilesDlg.Dispose();
            }
            FindFilesDlg = null;
            Activate();
        }
        /// <summary>
        /// Mirrors a selection made in the find dialog onto MainTree. Only the first new selection
        /// is used, and the node is found by the same key in MainTree, so the two trees must share
        /// node keys.
        /// </summary>
        private void FindItemSelect(System.Object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e) {
            UltraTreeNode SelNode = null;

            if (e.NewSelections.Count > 0) {
                SelNode = MainTree.GetNodeByKey(e.NewSelections[0].Key);
                hMainTree.SelectNode(SelNode);
                Activate();
            }
        }
        /// <summary>
        /// Refreshes the edit menu that matches the current note type. It does nothing when no file
        /// is loaded.
        /// </summary>
        private void UpdateNoteUI() {
            if (CurFile == null) {
                return;
            }

            bNoToolClick = true;
            if (CurFile.NoteType == NoteTypes.PlainText) {
                BeforePlainEditMenu();
            }
            else {
                BeforeEditMenu();
            }
            bNoToolClick = false;
        }

        private void DisplayView() {
            // Reuses the View menu handler by passing it the key of the matching menu tool. For
            // example, a View value of 2 selects "ViewDue".
            string[] ViewNames = { "ViewDefault", "ViewCategory", "ViewDue", "ViewPriority" };

            // The array is indexed by the numeric value of ViewType, so its order must match that
            // enum from 0 to 3.
            OnViewMenu(ViewNames[(int)CurFile.View]);
        }

        /// <summary>
        /// Starts reminder loading on a background thread so the UI is not blocked while events are
        /// read. As a background thread it does not keep the process alive at exit.
        /// </summary>
        private void LoadReminders() {
            Thread RemindThread = null;

            RemindThread = new Thread(new ThreadStart(ThreadLoadReminder));
            RemindThread.IsBackground = true;
            RemindThread.Start();
        }

        /// <summary>
        /// Runs off the UI thread. It reads AppData.CurFile.Root when the thread runs, not when it
        /// was started. Events are loaded before the scheduler is started.
        /// </summary>
        private void ThreadLoadReminder() {
            RemindObj.LoadEvents(AppData.CurFile.Root);
            RemindObj.Start();
        }

        /// <summary>
        /// Handles a reminder being opened. The window is restored if minimized, then the item's
        /// node is selected.
        /// </summary>
        private void OnReminderOpen(System.Object sender, ReminderOpenEventArgs e) {
            UltraTreeNode SelNode = null;

            if (WindowState == FormWindowState.Minimized) {
                WindowState = FormWindowState.Normal;
            }

            this.Focus();
            // Looks up the node by the item's hash code as a string, the same key scheme used for
            // the navigation bar root. If no node has that key, nothing is selected.
            SelNode = MainTree.GetNodeByKey(Convert.ToString(e.SelectedItem.GetHashCode()));
            if (SelNode != null) { hMainTree.SelectNode(SelNode); }
        }

        /// <summary>
        /// Sets up things not needed for the first paint: the random generator for history node
        /// keys, drag and drop on the note box, and preloading of favicon images.
        /// </summary>
        private void LoadSlowItems() {
            UniqueKeyGen = new Random();

            NoteBox.DragOver += new System.Windows.Forms.DragEventHandler(this.NoteBox_DragOver);
            NoteBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.NoteBox_DragDrop);

            ListIcons.PreloadFavIcons(AppConf);
        }

        /// <summary>
        /// Moves AItem to the top of the history list. A NavHistorySize of 0 turns history off. For
        /// example, with size 3 and list [C,B,A], adding B gives [B,C,A]. Adding D to [C,B,A] drops
        /// A and gives [D,C,B].
        /// </summary>
        void AddHistoryItem(StdItem AItem) {
            UltraTreeNode HistoryNode = null;

            if (AppData.AppConf.NavHistorySize == 0) {
                return;
            }

            // Removes any existing entry for the same item so it appears only once. The break is
            // needed because the collection changes during the foreach.
            foreach (UltraTreeNode Node in HistoryView.Nodes) {
                if ((StdItem)Node.Tag == AItem) {
                    HistoryView.Nodes.Remove(Node);
                    break;
                }
            }


            // At capacity, the oldest entry (the last node) is dropped to make room.
            if (HistoryView.Nodes.Count >= AppData.AppConf.NavHistorySize) {
                HistoryView.Nodes.RemoveAt(HistoryView.Nodes.Count - 1);
            }

            // Node keys come from UniqueKeyGen, because the same item may be re-added after
            // removal. The item itself is kept in Tag for lookups.
            HistoryNode = HistoryView.Nodes.Insert(0, (UniqueKeyGen.Next()).ToString(), AItem.Name);
            if (AItem.ShowIcon == true) {
                HistoryNode.Override.NodeAppearance.Image = ListIcons.GetSmallIcon(Convert.ToString(AItem.Icon));
            }

            HistoryNode.Tag = AItem;
            HistoryNode.Selected = true;
            HistoryView.ActiveNode = HistoryNode;
        }

        /// <summary>
        /// Only the ClearHistory key is handled. Any other key does nothing.
        /// </summary>
        void OnHistoryMenu(String Key) {
            if (String.CompareOrdinal(Key, "ClearHistory") == 0) {
                HistoryView.Nodes.Clear();
            }
        }

        /// <summary>
        /// Keeps the history entry for AItem in step with the item. bDelete removes the entry.
        /// Otherwise the entry's text and icon are refreshed, and the icon is cleared when the item
        /// hides its icon. Only the first match is touched, and the break also avoids enumerating
        /// after a removal.
        /// </summary>
        void UpdateHistoryItem(StdItem AItem, [MarshalAs(UnmanagedType.U1)] bool bDelete) {
            foreach (UltraTreeNode Node in HistoryView.Nodes) {
                if ((StdItem)Node.Tag == AItem) {
                    if (bDelete) {
                        HistoryView.Nodes.Remove(Node);
                    }
                    else {
                        Node.Text = AItem.Name;
                        if (AItem.ShowIcon == true) {
                            Node.Override.NodeAppearance.Image = AppData.Icons.GetSmallIcon(AItem.Icon.ToString());
                        }
                        else {
                            Node.Override.NodeAppearance.Image = null;
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the Tools menu checks from the live form state. Transparent shows as checked
        /// whenever opacity is below 1.
        /// </summary>
        void BeforeToolsMenu() {
            ((StateButtonTool)BarMgr.Tools["TopMost"]).Checked = TopMost;
            ((StateButtonTool)BarMgr.Tools["Transparent"]).Checked = Opacity < 1;
        }

        /// <summary>
        /// Applies the configured list style to the icon set and to all four trees. Classic and
        /// Windows7 size MainTree and AltTree images at ItemIcons.IconSize, while Compact uses
        /// 16x16. LinkView and HistoryView image sizes are not changed. Any other style value only
        /// updates the icon set.
        /// </summary>
        void SetListStyle() {
            AppData.Icons.SetListStyle(AppData.AppConf.ListStyle);

            switch (AppData.AppConf.ListStyle) {
                case ListStyles.Classic:
                    MainTree.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.Standard;
                    AltTree.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.Standard;
                    LinkView.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.Standard;
                    HistoryView.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.Standard;
                    MainTree.LeftImagesSize = new Size(ItemIcons.IconSize, ItemIcons.IconSize);
                    AltTree.LeftImagesSize = new Size(ItemIcons.IconSize, ItemIcons.IconSize);

                    break;
                case ListStyles.Windows7:
                    MainTree.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
                    AltTree.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
                    LinkView.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;
                    HistoryView.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.WindowsVista;

                    MainTree.LeftImagesSize = new Size(ItemIcons.IconSize, ItemIcons.IconSize);
                    AltTree.LeftImagesSize = new Size(ItemIcons.IconSize, ItemIcons.IconSize);
                    break;
                case ListStyles.Compact:
                    MainTree.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.Standard;
                    AltTree.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.Standard;
                    LinkView.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.Standard;
                    HistoryView.DisplayStyle = Infragistics.Win.UltraWinTree.UltraTreeDisplayStyle.Standard;
                    MainTree.LeftImagesSize = new Size(16, 16);
                    AltTree.LeftImagesSize = new Size(16, 16);
                    break;
            }
        }

        /// <summary>
        /// Loads Filename and, on success, makes it the current file and rebuilds the window around
        /// it. It returns true only when the file loads and is accepted. On any rejection or
        /// failure, CurFile stays as it was.
        /// </summary>
        public bool LoadFile(string Filename) {
            DataFile NewFile;
            AppRes Res = null;
            string NoteTypeString = null;
            string ContextMenuKey = null;
            bool bReturn = false;

            NewFile = null;

            Cursor.Current = Cursors.WaitCursor;
            Res = new AppRes();

            NewFile = new DataFile(Filename);
            // Hooked before Load so the file can ask for a password while loading.
            NewFile.CheckPassword += new DataFile.CheckPasswordEventHandler(OnCheckPassword);

            switch (NewFile.Load()) {
                case DataFile.LoadResult.Success:
                    // Feature mode limits which note types may open. StandardOnly and
                    // AnTreNotesOnly accept only plain text, and DesktopOnly refuses RichInk. A
                    // mismatch shows a warning and leaves the switch.
                    if (AppData.AppConf.FeatureMode == FeatureModes.StandardOnly ||
                       AppData.AppConf.FeatureMode == FeatureModes.AnTreNotesOnly) {
                        if (NewFile.NoteType != NoteTypes.PlainText) {
                            NewFile = null;
                            MessageBox.Show(this, Res.GetString("FileTypeModeMismatch"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        }
                    }
                    if (AppData.AppConf.FeatureMode == FeatureModes.DesktopOnly &&
                        NewFile.NoteType == NoteTypes.RichInk) {
                        NewFile = null;
                        MessageBox.Show(this, Res.GetString("FileTypeModeMismatch"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }

                    // RichInk files also need the ink control, which is checked once at startup.
                    if (AppData.InkCtrlLoaded == false &&
                        NewFile.NoteType == NoteTypes.RichInk) {
                        NewFile = null;
                        MessageBox.Show(this, Res.GetString("InkFileMsg"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else {
                        CurFile = NewFile;

                        if (AppData.AppConf.FeatureMode == FeatureModes.StandardOnly) {
                            // In StandardOnly mode, a file whose original version is 600 keeps 600
                            // as its save version.
                            if (CurFile.OriginalVersion == 600) {
                                CurFile.SaveVersion = 600;
                            }
                        }

                        AppData.CurFile = CurFile;
                        // The note box is emptied before EM_SETTEXTMODE because the mode switch
                        // needs an empty control.
                        NoteBox.Select(0, 0);
                        NoteBox.Text = string.Empty;
                        tagTextMode NoteMode;
                        if (CurFile.NoteType == NoteTypes.PlainText) {
                            NoteMode = tagTextMode.TM_PLAINTEXT;
                        }
                        else {
                            NoteMode = tagTextMode.TM_RICHTEXT;
                        }
                        NativeMethods.SendMessage(NoteBox.Handle, NativeMethods.EM_SETTEXTMODE, (IntPtr)(int)NoteMode, IntPtr.Zero);

                        // History and navigation bar locations belong to the previous file, so
                        // both are reset. The root location is keyed by the root item's hash code,
                        // matching the node key scheme.
                        HistoryView.Nodes.Clear();

                        NavBar.RootLocation.ResetLocations(true);
                        NavBar.RootLocation.Key = AppData.CurFile.Root.GetHashCode().ToString();
                        NavBar.RootLocation.Text = AppData.CurFile.Root.GetHashCode().ToString();
                        NavBar.RootLocation.DisplayText = AppData.CurFile.Root.Name.Replace("\\", "/");
                        NavBar.RootLocation.Tag = AppData.CurFile.Root;
                        NavBar.RootLocation.Settings.Appearance.Image = AppData.Icons.GetAppIcon();

                        DisplayWindowTitle(Path.GetFileName(Filename));
                        DisplayView();

                        // Cleared after the view is built, so the freshly loaded file starts
                        // unmodified whatever the earlier steps did.
                        CurFile.Modified = false;
                        AddToRecentList(Filename);

                        // When the active node is already the root, the note, links and item UI
                        // are loaded here directly.
                        if (MainTree.ActiveNode == hMainTree.GetRoot()) {
                            LoadNote();
                            LoadLinks();
                            UpdateItemUI();
                        }
                        if (ClipItem != null) { ClipItem.Reset(); }

                        // SaveFile is disabled for read-only files. bNoToolClick is raised while
                        // the tool state changes.
                        bNoToolClick = true;
                        BarMgr.Tools["SaveFile"].SharedProps.Enabled = !CurFile.ReadOnly;
                        bNoToolClick = false;

                        // Status bar image indexes 0, 1 and 2 follow the three note types in the
                        // order listed.
                        switch (CurFile.NoteType) {
                            case NoteTypes.PlainText:
                                NoteTypeString = Res.GetString("PlainText");
                                MainStat.Panels["NoteType"].Appearance.Image = 0;
                                break;
                            case NoteTypes.RichInk:
                                NoteTypeString = Res.GetString("RichInk");
                                MainStat.Panels["NoteType"].Appearance.Image = 1;
                                break;
                            case NoteTypes.RichTextFormat:
                                NoteTypeString = Res.GetString("RichText");
                                MainStat.Panels["NoteType"].Appearance.Image = 2;
                                break;
                        }
                        MainStat.Panels["NoteType"].ToolTipText = NoteTypeString;
                        AltViewTab.SelectedTab = AltViewTab.Tabs[AppData.AppConf.BranchViewTab];
                        AltViewTab.ActiveTab = AltViewTab.Tabs[AppData.AppConf.BranchViewTab];

                        // The file's change, external-change and password events are hooked only
                        // after the file is accepted.
                        CurFile.ModifiedChanged += new DataFile.ModifiedEventHandler(ModifiedChanged);
                        CurFile.ExternalChanged += new DataFile.ExternalChangeEventHandler(FileExternalChanged);
                        CurFile.PromptPassword += new DataFile.PromptPasswordEventHandler(OnPromptPassword);

                        if (CurFile.NoteType == NoteTypes.PlainText) {
                            ContextMenuKey = "PlainEdit";
                        }
                        else {
                            ContextMenuKey = "Edit";
                        }
                        // The note box context menu follows the note type, using "PlainEdit" for
                        // plain text and "Edit" otherwise.
                        BarMgr.SetContextMenuUltra(NoteBox, ContextMenuKey);

                        // Remembers this file as the last one opened.
                        AppConf.LastFile = CurFile.FileName;

                        MainTree.Focus();
                        // The scheduler is closed before reminders are reloaded for the new file
                        // on a background thread.
                        RemindObj.Close();
                        LoadReminders();

                        BeforeViewMenu();
                        if (ItemDlg != null) {
                            ItemDlg.UpdateTemplates();
                        }

                        bReturn = true;
                    }

                    break;
                // Failed, VersionNotSupported and Version5NotSupported show an error. The other
                // non-success results return false with no message here.
                case DataFile.LoadResult.Failed:
                    MessageBox.Show(Res.GetString("FileOpenFailed"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case DataFile.LoadResult.VersionNotSupported:
                    MessageBox.Show(Res.GetString("VerNotSupported"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case DataFile.LoadResult.NoteConversionRequired:
                    break;
                case DataFile.LoadResult.FileNotFound:
                    break;
                case DataFile.LoadResult.AuthenticationFailed:
                    break;
                case DataFile.LoadResult.Version5NotSupported:
                    MessageBox.Show(Res.GetString("Ver5NotSupported"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            // The wait cursor set at entry is restored on every path through the switch.
            Cursor.Current = Cursors.Default;
            return bReturn;
        }

        /// <summary>
        /// Replaces the current file with a new empty DataFile of the given note type. It follows
        /// the same UI reset steps as LoadFile, but builds the default view directly and loads the
        /// alternate view. It does not add to the recent list, set LastFile or restart reminders,
        /// and the scheduler is only closed.
        /// </summary>
        public void CreateNewFile(NoteTypes NoteType) {
            string NoteTypeString = null;
            AppRes Res = null;
            string ContextMenuKey = null;
            ViewDisplay Display = null;

            NoteTypeString = null;
            Res = new AppRes();

            CurFile = new DataFile(NoteType);

            // Unlike LoadFile, the events are hooked right away, since a new file has no load step
            // that can fail.
            CurFile.ModifiedChanged += new DataFile.ModifiedEventHandler(ModifiedChanged);
            CurFile.ExternalChanged += new DataFile.ExternalChangeEventHandler(FileExternalChanged);
            CurFile.PromptPassword += new DataFile.PromptPasswordEventHandler(OnPromptPassword);

            AppData.CurFile = CurFile;

            NoteBox.Select(0, 0);
            // Emptied before the text mode switch, for the same reason as in LoadFile.
            NoteBox.Text = string.Empty;

            tagTextMode NoteMode;
            if (CurFile.NoteType == NoteTypes.PlainText) {
                NoteMode = tagTextMode.TM_PLAINTEXT;
            }
            else {
                NoteMode = tagTextMode.TM_RICHTEXT;
            }
            NativeMethods.SendMessage(NoteBox.Handle, NativeMethods.EM_SETTEXTMODE, (IntPtr)(int)NoteMode, IntPtr.Zero);

            if (CurFile.NoteType == NoteTypes.PlainText) {
                ContextMenuKey = "PlainEdit";
            }
            else {
                ContextMenuKey = "Edit";
            }
            BarMgr.SetContextMenuUltra(NoteBox, ContextMenuKey);

            // Draws the default view into MainTree without going through the View menu handler.
            Display = new ViewDisplay(AppData);
            Display.DisplayDefaultView(MainTree);

            LoadNote();
            LoadLinks();
            LoadAltView();

            // A new file has no creation info to show, so the Created panel is blanked.
            MainStat.Panels["Created"].Text = string.Empty;

            switch (CurFile.NoteType) {
                case NoteTypes.PlainText:
                    NoteTypeString = Res.GetString("PlainText");
                    MainStat.Panels["NoteType"].Appearance.Image = 0;
                    break;
                case NoteTypes.RichInk:
                    NoteTypeString = Res.GetString("RichInk");
                    MainStat.Panels["NoteType"].Appearance.Image = 1;
                    break;
                case NoteTypes.RichTextFormat:
                    NoteTypeString = Res.GetString("RichText");
                    MainStat.Panels["NoteType"].Appearance.Image = 2;
                    break;
            }
            if (ClipItem != null) { ClipItem.Reset(); }

            RemindObj.Close();
            HistoryView.Nodes.Clear();
            NavBar.RootLocation.ResetLocations(true);
            NavBar.RootLocation.Key = AppData.CurFile.Root.GetHashCode().ToString();
            NavBar.RootLocation.Text = AppData.CurFile.Root.GetHashCode().ToString();
            NavBar.RootLocation.DisplayText = AppData.CurFile.Root.Name.Replace("\\", "/");
            NavBar.RootLocation.Tag = AppData.CurFile.Root;
            NavBar.RootLocation.Settings.Appearance.Image = AppData.Icons.GetAppIcon();

            AltViewTab.SelectedTab = AltViewTab.Tabs[AppData.AppConf.BranchViewTab];
            AltViewTab.ActiveTab = AltViewTab.Tabs[AppData.AppConf.BranchViewTab];
            MainStat.Panels["NoteType"].ToolTipText = NoteTypeString;

            // Makes the root item the current selection so UpdateItemUI has an item to work from.
            CurFile.CurSel = (BasicItem)hMainTree.GetRoot().Tag;
            UpdateItemUI();
            DisplayWindowTitle(CurFile.FileName);
            MainTree.Focus();
        }

        /// <summary>
        /// Builds the form and the shared objects that the rest of the class uses through AppData.
        /// Order matters: InitializeComponent must create MainTree before hMainTree wraps it, and
        /// AppData must exist before EventScheduler is given it.
        /// </summary>
        public MainForm(IntPtr hInstIn, Configs Conf) {
            bNoToolClick = false;
            hInst = hInstIn;
            AppConf = Conf;
            mDragStart = -1;
            mDragLen = 0;
            mLastNewTime = DateTime.MinValue;
            bool bCtrlCreated = false;

            // The splash is shown before the slow designer setup and icon loading.
            try {
                AppSplash.Display();
                InitializeComponent();

                ListIcons = new ItemIcons();
                ListIcons.LoadIconGroups();

                TreeFilter = new TreeDrawFilter();
                TreeFilter.Invalidate += new EventHandler(DrawFilter_Invalidate);
                TreeFilter.NodeQueryStateAllowed += new NodeQueryStateAllowedEventHandler(DrawFilter_QueryStateAllowed);

                AppData = new CommonData();
                AppData.AppConf = Conf;
                AppData.Icons = ListIcons;
                // Ink support is checked once here. LoadFile later uses this flag to refuse
                // RichInk files.
                AppData.InkCtrlLoaded = DataFile.IsInkCtrlAvailable();
                AppData.Colours = new StdColours();

                hMainTree = new UltraTreeHelpers(MainTree);

                RemindObj = new EventScheduler(AppData, this);
                RemindObj.ReminderOpen += new EventScheduler.ReminderOpenEventHandler(OnReminderOpen);

                // Set only after every step succeeds. If any step throws, finally disposes the
                // half-built form and the exception still propagates, because there is no catch.
                bCtrlCreated = true;
            }
            finally {
                if (!bCtrlCreated) {
                    // Dispose the parent.
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created.
        /// </summary>
        private void ReleaseComponents() {
            if (components != null) {
                components.Dispose();
            }
        }

    }
}
