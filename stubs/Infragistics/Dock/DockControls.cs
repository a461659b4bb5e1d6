// Stand-in for the Infragistics controls: the Infragistics.Win.UltraWinDock docking areas, pane windows and
// placeholders that the designer adds to a form.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>A panel docked to a side of the form that stacks the windows of its open panes from top to
    /// bottom, with a splitter on its inner edge and one between each two windows.</summary>
    public class WindowDockingArea : Panel
    {
        const int SplitterSize = 5;
        const int MinSize = 25;
        const int NoSplitter = -2;
        const int EdgeSplitter = -1;
        readonly List<DockableWindow> mWindows = new List<DockableWindow>();
        bool bAllowResize;
        // The splitter being dragged: EdgeSplitter, or i for the one below shown window i.
        int mDrag = NoSplitter;
        Point mDragFrom;
        // At the drag's start: the area's size, or the heights above and below the dragged splitter.
        Size mDragStart;

        public UltraDockManager Owner { get; set; }

        internal void AddWindow(DockableWindow window, DockableControlPane pane, bool bResize)
        {
            window.mPane = pane;
            window.mExtent = window.Height;
            pane.mWindow = window;
            mWindows.Add(window);
            bAllowResize = bResize;
            Padding = new Padding(Dock == DockStyle.Right ? SplitterSize : 0, Dock == DockStyle.Bottom ? SplitterSize : 0,
                Dock == DockStyle.Left ? SplitterSize : 0, Dock == DockStyle.Top ? SplitterSize : 0);
            PerformLayout();
        }

        /// <summary>Hides the area while none of its panes is open and lays the open ones out.</summary>
        internal void ShowPanes()
        {
            Visible = Shown().Count > 0;
            PerformLayout();
        }

        List<DockableWindow> Shown()
        {
            return mWindows.FindAll(window => !window.mPane.Closed);
        }

        Rectangle Inner()
        {
            return new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
        }

        /// <summary>The open windows share the height in proportion to their extents.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            List<DockableWindow> shown = Shown();
            Rectangle inner = Inner();
            int total = 0;
            foreach (DockableWindow window in shown)
                total += Math.Max(1, window.mExtent);
            int space = inner.Height - SplitterSize * (shown.Count - 1);
            int y = inner.Top;
            for (int i = 0; i < shown.Count; i++)
            {
                int height = i == shown.Count - 1 ? inner.Bottom - y : space * Math.Max(1, shown[i].mExtent) / total;
                shown[i].SetBounds(inner.Left, y, inner.Width, Math.Max(0, height));
                y += height + SplitterSize;
            }
        }

        int HitSplitter(Point point, List<DockableWindow> shown)
        {
            if (!Inner().Contains(point))
                return bAllowResize && shown.Count > 0 ? EdgeSplitter : NoSplitter;
            for (int i = 0; i + 1 < shown.Count; i++)
                if (point.Y >= shown[i].Bottom && point.Y < shown[i + 1].Top)
                    return i;
            return NoSplitter;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            List<DockableWindow> shown = Shown();
            mDrag = e.Button == MouseButtons.Left ? HitSplitter(e.Location, shown) : NoSplitter;
            mDragFrom = MousePosition;
            mDragStart = Size;
            if (mDrag >= 0)
            {
                // The extents become the heights, so the two windows trade pixels.
                foreach (DockableWindow window in shown)
                    window.mExtent = window.Height;
                mDragStart = new Size(shown[mDrag].Height, shown[mDrag + 1].Height);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            List<DockableWindow> shown = Shown();
            bool bAcross = Dock == DockStyle.Left || Dock == DockStyle.Right;
            if (mDrag == NoSplitter)
            {
                int hit = HitSplitter(e.Location, shown);
                Cursor = hit == NoSplitter ? Cursors.Default : hit == EdgeSplitter && bAcross ? Cursors.VSplit : Cursors.HSplit;
            }
            else if (mDrag == EdgeSplitter)
            {
                int dx = MousePosition.X - mDragFrom.X;
                int dy = MousePosition.Y - mDragFrom.Y;
                if (bAcross)
                    Width = Math.Max(MinSize, mDragStart.Width + (Dock == DockStyle.Left ? dx : -dx));
                else
                    Height = Math.Max(MinSize, mDragStart.Height + (Dock == DockStyle.Top ? dy : -dy));
            }
            else
            {
                int dy = Math.Max(-mDragStart.Width, Math.Min(mDragStart.Height, MousePosition.Y - mDragFrom.Y));
                shown[mDrag].mExtent = mDragStart.Width + dy;
                shown[mDrag + 1].mExtent = mDragStart.Height - dy;
                PerformLayout();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (mDrag != NoSplitter && MousePosition != mDragFrom)
                Owner.OnAfterSplitterDrag(Shown().ConvertAll<DockablePaneBase>(window => window.mPane).ToArray());
            mDrag = NoSplitter;
        }
    }

    /// <summary>A pane's window: a caption with the pane's text and a close button above the pane's control.</summary>
    public class DockableWindow : Panel
    {
        const int CaptionHeight = 18;
        internal DockableControlPane mPane;
        // The window's share of its area's height.
        internal int mExtent;

        public DockableWindow()
        {
            Padding = new Padding(0, CaptionHeight, 0, 0);
            ResizeRedraw = true;
        }

        public UltraDockManager Owner { get; set; }

        Rectangle CloseBounds
        {
            get { return new Rectangle(Width - CaptionHeight, 0, CaptionHeight, CaptionHeight); }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Dock = DockStyle.Fill;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (mPane == null)
                return;
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, 0, 0, Width, CaptionHeight);
            TextRenderer.DrawText(e.Graphics, mPane.Text, Font, new Rectangle(4, 0, Width - CaptionHeight - 4, CaptionHeight),
                SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            Rectangle cross = CloseBounds;
            cross.Inflate(-5, -5);
            e.Graphics.DrawLine(SystemPens.ActiveCaptionText, cross.Left, cross.Top, cross.Right, cross.Bottom);
            e.Graphics.DrawLine(SystemPens.ActiveCaptionText, cross.Left, cross.Bottom, cross.Right, cross.Top);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (mPane != null && e.Button == MouseButtons.Left && CloseBounds.Contains(e.Location))
                Owner.ClosePane(mPane);
        }
    }

    /// <summary>Where unpinned panes would show their tabs; no pane is unpinned here, so it stays empty.</summary>
    public class UnpinnedTabArea : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>Where an unpinned pane would slide out; no pane is unpinned here, so it stays empty.</summary>
    public class AutoHideControl : Panel
    {
        public UltraDockManager Owner { get; set; }
    }
}
