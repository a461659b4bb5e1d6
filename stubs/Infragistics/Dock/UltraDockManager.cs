// Stand-in for the Infragistics controls: Infragistics.Win.UltraWinDock.UltraDockManager and its panes,
// the component that shows keyed panes in docked areas of a form, closes and reopens them and saves their layout.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    public enum DockedLocation { Floating, DockedTop, DockedRight, DockedBottom }

    public enum DragWindowStyle { Default, LayeredWindowWithIndicators }

    public enum WindowStyle { Default, Office2007 }

    public enum PaneButton { Close }

    public delegate void PaneButtonEventHandler(object sender, PaneButtonEventArgs e);

    public delegate void PanesEventHandler(object sender, PanesEventArgs e);

    public class PaneButtonEventArgs : EventArgs
    {
        internal PaneButtonEventArgs(DockablePaneBase pane, PaneButton button)
        {
            Pane = pane;
            Button = button;
        }

        public DockablePaneBase Pane { get; private set; }
        public PaneButton Button { get; private set; }
    }

    /// <summary>The panes of the area whose splitter the user dragged.</summary>
    public class PanesEventArgs : EventArgs
    {
        internal PanesEventArgs(DockablePaneBase[] panes)
        {
            Panes = panes;
        }

        public DockablePaneBase[] Panes { get; private set; }
    }

    public abstract class DockablePaneBase
    {
        bool mClosed;
        internal DockableWindow mWindow;

        public string Key { get; set; }

        public bool Closed
        {
            get { return mClosed; }
        }

        /// <summary>True while the pane is open.</summary>
        public bool IsVisible
        {
            get { return !mClosed; }
        }

        public void Show()
        {
            SetClosed(false);
        }

        public void Close()
        {
            SetClosed(true);
        }

        void SetClosed(bool bClosed)
        {
            mClosed = bClosed;
            if (mWindow != null)
            {
                mWindow.Visible = !bClosed;
                ((WindowDockingArea)mWindow.Parent).ShowPanes();
            }
        }
    }

    public class DockableControlPane : DockablePaneBase
    {
        /// <summary>The ids place the pane in the designer's layout; the docked windows say where it is here.</summary>
        public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex)
        {
        }

        public Control Control { get; set; }

        /// <summary>The caption of the pane's window.</summary>
        public string Text { get; set; }

        public Rectangle OriginalControlBounds { get; set; }
        public Size Size { get; set; }
    }

    public class DockAreaSettings
    {
        public DefaultableBoolean AllowResize { get; set; }
    }

    /// <summary>The designer's list of the panes that share one docked area.</summary>
    public class DockAreaPane
    {
        readonly List<DockablePaneBase> mPanes = new List<DockablePaneBase>();
        readonly DockAreaSettings mSettings = new DockAreaSettings();

        public DockAreaPane(DockedLocation location, Guid id)
        {
        }

        public List<DockablePaneBase> Panes
        {
            get { return mPanes; }
        }

        public DockAreaSettings Settings
        {
            get { return mSettings; }
        }

        public string Key { get; set; }
        public Guid DockedBefore { get; set; }
        public Point FloatingLocation { get; set; }
        public Size Size { get; set; }
        public int SelectedTabIndex { get; set; }
    }

    public class DockableControlPaneEnumerator
    {
        readonly List<DockableControlPane> mPanes;
        int mIndex = -1;

        internal DockableControlPaneEnumerator(List<DockableControlPane> panes)
        {
            mPanes = panes;
        }

        public DockableControlPane Current
        {
            get { return mPanes[mIndex]; }
        }

        public bool MoveNext()
        {
            return ++mIndex < mPanes.Count;
        }
    }

    public class DockableControlPanesCollection
    {
        internal readonly List<DockableControlPane> mPanes = new List<DockableControlPane>();

        /// <summary>The pane with the key, or null.</summary>
        public DockableControlPane this[string key]
        {
            get { return mPanes.Find(pane => pane.Key == key); }
        }

        public DockableControlPaneEnumerator GetEnumerator()
        {
            return new DockableControlPaneEnumerator(mPanes);
        }
    }

    public class UltraDockManager : Component, ISupportInitialize
    {
        const string LayoutHeader = "DockLayout 1";
        // A size beyond any screen marks a layout file that is not one of ours.
        const int MaxLayoutSize = 10000;
        readonly List<DockAreaPane> mDockAreas = new List<DockAreaPane>();
        readonly DockableControlPanesCollection mControlPanes = new DockableControlPanesCollection();

        public UltraDockManager()
        {
        }

        public UltraDockManager(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>Raised when the user has closed a pane with its caption's close button.</summary>
        public event PaneButtonEventHandler AfterPaneButtonClick;

        /// <summary>Raised when the user has resized panes with a splitter.</summary>
        public event PanesEventHandler AfterSplitterDrag;

        public List<DockAreaPane> DockAreas
        {
            get { return mDockAreas; }
        }

        public DockableControlPanesCollection ControlPanes
        {
            get { return mControlPanes; }
        }

        public Control HostControl { get; set; }
        public DragWindowStyle DragWindowStyle { get; set; }
        public WindowStyle WindowStyle { get; set; }

        public void BeginInit()
        {
        }

        /// <summary>Links each control pane to the docked window that holds its control.</summary>
        public void EndInit()
        {
            foreach (DockAreaPane area in mDockAreas)
            {
                foreach (DockableControlPane pane in area.Panes)
                {
                    mControlPanes.mPanes.Add(pane);
                    DockableWindow window = pane.Control == null ? null : pane.Control.Parent as DockableWindow;
                    WindowDockingArea dockingArea = window == null ? null : window.Parent as WindowDockingArea;
                    if (dockingArea != null)
                        dockingArea.AddWindow(window, pane, area.Settings.AllowResize != DefaultableBoolean.False);
                }
            }
        }

        /// <summary>The control pane with the key, or null.</summary>
        public DockablePaneBase PaneFromKey(string key)
        {
            return mControlPanes[key];
        }

        /// <summary>Writes a header line, then per pane: key, 1 if closed, its share of its area, the area's size.</summary>
        public void SaveAsBinary(string fileName)
        {
            List<string> lines = new List<string>();
            lines.Add(LayoutHeader);
            foreach (DockableControlPane pane in mControlPanes.mPanes)
            {
                DockableWindow window = pane.mWindow;
                if (window != null)
                    lines.Add(string.Join("\t", pane.Key, pane.Closed ? 1 : 0, window.mExtent, window.Parent.Width, window.Parent.Height));
            }
            File.WriteAllLines(fileName, lines);
        }

        /// <summary>Restores what SaveAsBinary wrote; a file it cannot read or parse leaves the layout as it is.</summary>
        public void LoadFromBinary(string fileName)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(fileName);
            }
            catch (Exception)
            {
                return;
            }
            if (lines.Length == 0 || lines[0] != LayoutHeader)
                return;
            List<DockableControlPane> panes = new List<DockableControlPane>();
            List<int[]> values = new List<int[]>();
            for (int i = 1; i < lines.Length; i++)
            {
                string[] parts = lines[i].Split('\t');
                DockableControlPane pane = parts.Length == 5 ? mControlPanes[parts[0]] : null;
                int[] numbers = new int[4];
                if (pane == null || pane.mWindow == null)
                    return;
                for (int j = 0; j < numbers.Length; j++)
                    if (!int.TryParse(parts[j + 1], out numbers[j]) || numbers[j] < 0 || numbers[j] > MaxLayoutSize)
                        return;
                panes.Add(pane);
                values.Add(numbers);
            }
            for (int i = 0; i < panes.Count; i++)
            {
                panes[i].mWindow.mExtent = values[i][1];
                panes[i].mWindow.Parent.Size = new Size(values[i][2], values[i][3]);
                if (values[i][0] != 0)
                    panes[i].Close();
                else
                    panes[i].Show();
            }
        }

        /// <summary>The caption's close button was clicked.</summary>
        internal void ClosePane(DockablePaneBase pane)
        {
            pane.Close();
            if (AfterPaneButtonClick != null)
                AfterPaneButtonClick(this, new PaneButtonEventArgs(pane, PaneButton.Close));
        }

        internal void OnAfterSplitterDrag(DockablePaneBase[] panes)
        {
            if (AfterSplitterDrag != null)
                AfterSplitterDrag(this, new PanesEventArgs(panes));
        }
    }
}
