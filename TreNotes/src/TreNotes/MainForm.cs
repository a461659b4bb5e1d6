/*
 * Main-window logic for a tree-of-notes editor that coordinates every running process named
 * TreNotes through window messages. A global hotkey caught in PreFilterMessage runs HotkeyWork,
 * which sends WM_HOTKEYEVENT to each instance's main window; WndProc answers that message by
 * flipping Visible. OptionUpdateWork posts WM_OPTIONUPDATE to the other instances, whose WndProc
 * reloads configuration and calls OnOptionUpdate to reapply the hotkey, fonts, history length,
 * note zoom, timed save, topmost state, opacity and templates. A RegTalk message hands over a file
 * name, which is loaded once SaveChanges agrees. WindowList carries state from HotkeyWork's hide
 * pass to its show pass.
 */
namespace TreNotes
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using RichTextSupport;
    using Microsoft.VisualBasic;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Win.UltraWinDock;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinListView;
    using Infragistics.Win.UltraWinStatusBar;

    internal partial class MainForm : System.Windows.Forms.Form, IMessageFilter
    {
        public static int HotKeyID;
        public static int OptionUpdateMsg;
        public static int HotkeyEventMsg;
        public static int StartUpMsg;

        // messages exchanged between running instances
        const int WM_OPTIONUPDATE = 1234;
        /// <summary>
        /// Sender and receiver both use these constants, so every instance must agree on the values
        /// for the hide/show and option-reload exchanges to work.
        /// </summary>
        const int WM_HOTKEYEVENT = 1235;

        ItemIcons ListIcons;
        bool bNoToolClick;
        DataFile CurFile;
        IntPtr hInst;
        CP.Window.Forms.FindReplaceDialog FindDlg;
        Configs AppConf;
        ItemClip ClipItem;
        TreeDrawFilter TreeFilter;
        UltraTree ActiveTree;
        int mDragStart;
        int mDragLen;
        DragDropEffects mDragEffect; // used to determine what to do on dragging sequence complete
        FindForm FindItemDlg;

        /// <summary>
        /// Holds the loaded file, configuration, icons and templates that most of the methods below
        /// read and update.
        /// </summary>
        CommonData AppData;

        UltraTreeNode LinkBackNode = null;

        //track repeated calls to new
        DateTime mLastNewTime = new DateTime(1900, 1, 1); 

        //app specific helpers
        private UltraTreeHelpers hMainTree;
        /// <summary>
        /// Window handles, stored as ints, that HotkeyWork collected while hiding instances; it is
        /// replaced with a new list on each hide pass and set back to null after a show pass.
        /// </summary>
        EventScheduler RemindObj;
        ItemForm ItemDlg;

        // For Modeless windows
        ArrayList WindowList;
        Random UniqueKeyGen;
        /// <summary>
        /// Rebuilt or cleared by OnOptionUpdate according to the configured timed-save interval.
        /// </summary>
        TimedCheck TimedSave;

        RichTextControl NoteSup;

        FindFilesForm FindFilesDlg;
        private UltraToolbarsManager BarMgr;
        private System.Windows.Forms.Panel MainForm_Fill_Panel;
        private UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Bottom;
        private AutoHideControl _MainFormAutoHideControl;
        private UltraDockManager DockMgr;
        private UnpinnedTabArea _MainFormUnpinnedTabAreaTop;
        private UnpinnedTabArea _MainFormUnpinnedTabAreaBottom;
        private UnpinnedTabArea _MainFormUnpinnedTabAreaLeft;
        private UnpinnedTabArea _MainFormUnpinnedTabAreaRight;
        private UltraTree MainTree;
        private UltraNavigationBar NavBar;
        private RichTextBox NoteBox;
        private WindowDockingArea windowDockingArea2;
        private DockableWindow dockableWindow2;
        private UltraStatusBar MainStat;
        private DockableWindow dockableWindow5;
        private WindowDockingArea windowDockingArea6;
        private WindowDockingArea windowDockingArea5;
        private UltraDesktopAlert BackupAlert;
        private TextBox NameBox;
        private UltraTree LinkView;
        private DockableWindow dockableWindow3;
        private UltraTabStripControl AltViewTab;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTree AltTree;
        private UltraTree HistoryView;
        private DockableWindow dockableWindow4;
        private WindowDockingArea windowDockingArea3;
        private WindowDockingArea windowDockingArea1;
        private DockableWindow dockableWindow1;
        private System.Windows.Forms.Timer NoteTrackTimer;
        private System.Windows.Forms.ImageList NoteImages;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Thin P/Invoke wrappers that turn plain uint/int arguments into the pointer-sized wParam
        /// and lParam that the Win32 calls take.
        /// </summary>
        private static class Win32
        {
            [DllImport("user32.dll", EntryPoint = "SendMessageW")]
            private static extern IntPtr NativeSendMessage(IntPtr hWnd, uint msg, UIntPtr wParam, IntPtr lParam);

            [DllImport("user32.dll", EntryPoint = "PostMessageW")]
            [return: MarshalAs(UnmanagedType.Bool)]
            private static extern bool NativePostMessage(IntPtr hWnd, uint msg, UIntPtr wParam, IntPtr lParam);

            /// <summary>
            /// SendMessage blocks until the target window's procedure has handled the message and
            /// returns its result.
            /// </summary>
            public static IntPtr SendMessage(IntPtr hWnd, uint msg, uint wParam, int lParam)
            {
                return NativeSendMessage(hWnd, msg, new UIntPtr(wParam), new IntPtr(lParam));
            }

            /// <summary>
            /// PostMessage only queues the message and returns at once, so the caller does not wait
            /// for the target window to process it.
            /// </summary>
            public static bool PostMessageW(IntPtr hWnd, uint msg, uint wParam, int lParam)
            {
                return NativePostMessage(hWnd, msg, new UIntPtr(wParam), new IntPtr(lParam));
            }
        }

        /// <summary>
        /// Runs on the application's message loop before dispatch; returning true consumes the
        /// message so no window sees it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool PreFilterMessage(ref System.Windows.Forms.Message m)
        {
            const int WM_HOTKEY = 0x0312;

            if (m.Msg == WM_HOTKEY)
            {
                // 10001 is the ID that OnOptionUpdate passes to GlobalHotKey.Register, so only
                // this application's own hotkey starts the hide/show cycle; any other hotkey is
                // passed on.
                if (m.WParam.ToInt32() == 10001)
                {
                    HotkeyWork();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks three custom messages one after another and then always hands the message to
        /// base.WndProc, so normal window handling still happens for these messages too.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            RegTalk rt = null;
            string sFilename = null; ;

            //only one instance, so must look for the startup message
            if (m.Msg == RegTalk.TalkMsg)
            {
                // RegTalk supplies the file name that another instance passed across; the RegTalk
                // object is closed straight after reading so it is not held open.
                rt = new RegTalk("Software\\TreNotes", "TreNotesTalk{03EE68D6-8438-4ac0-BB25-133FEBD8C575}");
                sFilename = rt.GetData();
                rt.Close();

                // The window is restored before SaveChanges runs, and LoadFile only runs if
                // SaveChanges returns true, so refusing there keeps the current file open.
                WindowState = FormWindowState.Normal;
                if (SaveChanges())
                {
                    LoadFile(sFilename);
                }
            }

            if (m.Msg == WM_OPTIONUPDATE)
            {
                // Configuration is reloaded from its stored copy before OnOptionUpdate reads it,
                // so this instance picks up the settings another instance saved.
                AppData.AppConf.Load();
                OnOptionUpdate();
            }

            if (m.Msg == WM_HOTKEYEVENT)
            {
                // This flips Visible: a visible window is hidden and a hidden one shown.
                Visible = !Visible;
            }

            base.WndProc(ref m);
        }//WndProc

        /// <summary>
        /// Chooses the note type for a new file from the feature mode; Full uses RichInk only when
        /// the ink control loaded and otherwise PlainText, and a mode not listed here creates no
        /// file.
        /// </summary>
        private void NewDefaultFile()
        {
            switch (AppData.AppConf.FeatureMode)
            {
                case FeatureModes.Full:
                    CreateNewFile(AppData.InkCtrlLoaded ? NoteTypes.RichInk : NoteTypes.PlainText);
                    break;

                case FeatureModes.DesktopOnly:
                    CreateNewFile(NoteTypes.RichTextFormat);
                    break;

                case FeatureModes.StandardOnly:
                case FeatureModes.AnTreNotesOnly:
                    CreateNewFile(NoteTypes.PlainText);
                    break;
            }
        }//NewDefaultFile

        /// <summary>
        /// Opens the file named in the first sub-item of the double-clicked result and selects the
        /// item whose file ID is in the item's Tag, falling back to the tree root when no node
        /// matches.
        /// </summary>
        private void FindFilesItemDoubleClick(System.Object sender, Infragistics.Win.UltraWinListView.ItemDoubleClickEventArgs e)
        {
            UltraTreeNode ANode = null;

            if (!SaveChanges())
                return;

            if(LoadFile((string)e.Item.SubItems[0].Value))
            {
                // Tree node keys are the string form of the hash code the data file derives from
                // the file ID, so the ID is turned into that key before the lookup.
                ANode = MainTree.GetNodeByKey(Convert.ToString(AppData.CurFile.GetHashCodeFromFileID(AppData.CurFile.Root, (int)e.Item.Tag)));
                if (ANode == null)
                    ANode = hMainTree.GetRoot();

                hMainTree.SelectNode(ANode);
            }
        }//FindFilesItemDoubleClick

        private void ClearNoteBox()
        {
            NoteBox.Select(0, 0); // Mono's RichTextBox fails to paint when its text is replaced under a selection in the first line
            NoteBox.Clear();
            NoteBox.SelectionBullet = false;
        }//ClearNoteBox

        /// <summary>
        /// Recursively expands every descendant that has children, down to iMaxLevel; for a parent
        /// at Level 0 and iMaxLevel 1, its children are at level 1 and get expanded, then each
        /// recursive call sees 1 + 1 &gt; 1 and stops.
        /// </summary>
        private void ExpandToLevel(UltraTreeNode AParent, int iMaxLevel)
        {
            UltraTreeNode C = null;
            NodeEnumerator CNodes = null;

            if (AParent.Level + 1 > iMaxLevel)
                return;

            CNodes = AParent.Nodes.GetEnumerator();
            try
            {
                while (CNodes.MoveNext())
                {
                    C = CNodes.Current;
                    if (C.Nodes.Count > 0)
                    {
                        C.Expanded = true;
                        ExpandToLevel(C, iMaxLevel);
                    }
                }
            }
            finally
            {
                // The enumerator is disposed in finally so it is released even if expanding a node
                // throws.
                IDisposable disposable = CNodes as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
        }//ExpandToLevel

        /// <summary>
        /// Tree lines follow the ShowTreeLines setting only in the default view; every other view
        /// turns them off.
        /// </summary>
        private void ToggleTreeLines()
        {
            if (CurFile.View == ViewType.DefaultView)
                MainTree.ShowLines = AppData.AppConf.ShowTreeLines;
            else
                MainTree.ShowLines = false;
        }//ToggleTreeLines

        /// <summary>
        /// When this window is visible, sends WM_HOTKEYEVENT to the main window of every TreNotes
        /// process that has one, flipping each window's Visible, and remembers their handles; when
        /// hidden, sends the same message to the remembered handles to flip them back.
        /// </summary>
        private void HotkeyWork()
        {
            System.Diagnostics.Process TN;
            IEnumerator PE = null;
            System.Diagnostics.Process[] PN = null;

            if (Visible)
            {
                //hide the current list of TreNotes instances
                WindowList = new ArrayList();

                PN = System.Diagnostics.Process.GetProcessesByName("TreNotes");
                if (PN.Length > 0)
                {
                    PE = PN.GetEnumerator();
                    while (PE.MoveNext())
                    {
                        TN = (System.Diagnostics.Process)PE.Current;
                        //hide each instance
                        if (TN.MainWindowHandle != IntPtr.Zero)
                        {
                            Win32.SendMessage(TN.MainWindowHandle, WM_HOTKEYEVENT, 0, 0);
                            // Handles are kept as ints so the later show pass can rebuild each
                            // IntPtr from the stored value.
                            WindowList.Add(TN.MainWindowHandle.ToInt32());
                        }
                    }
                }
            }
            else
            {
                // If no hide pass has filled WindowList it is null, and the NullReferenceException
                // path just shows this window.
                try
                {
                    //show all the other instances
                    PE = WindowList.GetEnumerator();
                    while (PE.MoveNext())
                    {
                        Win32.SendMessage(new IntPtr(Convert.ToInt32(PE.Current)), WM_HOTKEYEVENT, 0, 0);
                    }
                    WindowList = null;
                }
                catch (NullReferenceException)
                {
                    //just show ourselve we're the only instance
                    Visible = true;
                }
            }

        }//HotkeyWork

        /// <summary>
        /// Posts WM_OPTIONUPDATE to the main window of every TreNotes process other than this one,
        /// so each reloads its settings.
        /// </summary>
        private void OptionUpdateWork()
        {
            System.Diagnostics.Process TN;
            IEnumerator PE = null;
            System.Diagnostics.Process[] PN = null;

            PN = System.Diagnostics.Process.GetProcessesByName("TreNotes");
            if (PN.Length > 0)
            {
                PE = PN.GetEnumerator();
                while (PE.MoveNext())
                {
                    TN = (System.Diagnostics.Process)PE.Current;
                    // Reading MainWindowHandle throws InvalidOperationException if the process has
                    // exited, and that process is simply skipped.
                    try
                    {
                        if (TN.MainWindowHandle != IntPtr.Zero)
                        {
                            if (TN.MainWindowHandle != Handle)
                                //post the message so the other process won't need to respond immediately
                                Win32.PostMessageW(TN.MainWindowHandle, WM_OPTIONUPDATE, 0, 0);
                        }
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
            }
        }//OptionUpdateWork

        /// <summary>
        /// Reapplies every option to the running window; it is called from WndProc after another
        /// instance changed settings.
        /// </summary>
        private void OnOptionUpdate()
        {
            const uint EM_SETZOOM = 0x04E1;
            Font useFont = null;
            bool bModified;
            double dOpacity;

            // The modified flag is captured before the view and note are reloaded and restored at
            // the end, so applying options leaves the file's modified state as it was.
            bModified = AppData.CurFile.Modified;

            AppData.AppConf.BranchViewTab = AltViewTab.SelectedTab.Index;
            GlobalHotKey.Unregister(10001);
            // The hotkey is unregistered first so registering ID 10001 with the new modifier and
            // key replaces the old binding.
            GlobalHotKey.Register(10001, AppConf.HotkeyModifier, AppConf.HotkeyCode);

            // reset tree font styles
            FontStyle fs = AppConf.Bold ? FontStyle.Bold : FontStyle.Regular;
            // The stored size is an offset from 8 points, e.g. FontSize 2 gives a 10-point font,
            // bold or regular per the Bold option.
            useFont = new Font("Microsoft Sans Serif", Convert.ToSingle(AppConf.FontSize + 8), fs);
            MainTree.BeginUpdate();
            try
            {
                MainTree.Font = useFont;
                AltTree.Font = useFont;
                ToggleTreeLines();
                SetListStyle();
                DisplayView();
            }
            finally
            {
                MainTree.EndUpdate();
            }

            try
            {
                // Always removes the node at index NavHistorySize, which keeps the first
                // NavHistorySize entries; e.g. 12 entries with a size of 10 removes index 10
                // twice, and a size of 0 empties the list.
                HistoryView.BeginUpdate();
                // make sure the user can see only the number of items
                // they've asked for
                while (HistoryView.Nodes.Count > AppData.AppConf.NavHistorySize)
                    HistoryView.Nodes.RemoveAt(AppData.AppConf.NavHistorySize);
            }
            finally
            {
                HistoryView.EndUpdate();
            }

            AppData.Icons.PreloadFavIcons(AppData.AppConf);
            ItemDlg.UpdateIcons();

            // EM_SETZOOM takes the zoom as numerator over denominator, so a factor of 150 over 100
            // shows the note at 150%; the factor is picked from ZoomFactors by the NoteZoom index.
            Win32.SendMessage(NoteBox.Handle, EM_SETZOOM, (uint)Configs.ZoomFactors[AppData.AppConf.NoteZoom], 100);
            LoadNote();

            if (AppData.AppConf.TimedSaveTime > 0)
            {
                // The setting counts minutes, e.g. 5 gives a five-minute TimedCheck; a value of 0
                // or less sets TimedSave to null.
                TimeSpan dt = new TimeSpan(0, AppData.AppConf.TimedSaveTime, 0);
                TimedSave = new TimedCheck(dt);
            }
            else
                TimedSave = null;

            //restore modified flag
            AppData.CurFile.Modified = bModified;

            //fix topmost
            TopMost = AppData.AppConf.AppTopMost;

            //check transparency
            if (AppData.AppConf.AppTransparent == true)
                dOpacity = AppData.AppConf.Transparency / 100.0;
            else
                dOpacity = 1.0;//no transparency

            // Transparency is a percentage, so 80 gives an opacity of 0.8; with transparency
            // switched off the window is fully opaque.
            Opacity = dOpacity;

            // templates
            AppData.Templates.DeleteAll();
            // Existing templates are deleted before loading so the list holds only the entries
            // from the configured template file.
            AppData.Templates.Load(AppData.AppConf.TemplateFilename);
        }//OnOptionUpdate

        /// <summary>
        /// Sets the progress of the first selected node in ActiveTree, pushes it through UpdateItem
        /// as a progress update and moves the navigation bar to the item's path.
        /// </summary>
        private void SetNodeProgress(short wProgress)
        {
            StdItem Item;
            UltraTreeNode Node = null;

            if (ActiveTree == null)
                return;

            Node = ActiveTree.SelectedNodes[0];
            // ActiveTree is cleared at once, so a second call does nothing until ActiveTree is set
            // again.
            ActiveTree = null;
            Item = (StdItem)Node.Tag;
            Item.Progress = wProgress;
            UpdateItem(Item, Node.Key, UpdateTypes.ProgressUpdate);

            NavBar.NavigateTo(Item.GetFullUniquePath(), false, false);
        }//SetNodeProgress

    }
}
