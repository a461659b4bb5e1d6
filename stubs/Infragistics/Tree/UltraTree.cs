// Stand-in for the Infragistics controls: Infragistics.Win.UltraWinTree.UltraTree, a tree of
// UltraTreeNode on an owner-drawn TreeView. One node is selected at a time; a click selects it and
// raises the select events whatever the selection type. The events can be held back while the
// program rebuilds the nodes (EventManager.AllEventsEnabled, BeginInit/EndInit).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public class UltraTree : TreeView, ISupportInitialize
    {
        /// <summary>Width of a node's check box, drawn at the start of its row before the left images.</summary>
        internal const int CheckWidth = 16;

        readonly TreeNodesCollection mNodes;
        readonly UltraTreeEventManager mEventManager = new UltraTreeEventManager();
        readonly UltraTreeColumnSettings mColumnSettings = new UltraTreeColumnSettings();
        Size mLeftImagesSize = new Size(16, 16);
        Size mRightImagesSize = new Size(16, 16);
        UIElementBorderStyle mBorderStyle;
        UltraTreeNode mSelected, mActive;
        Dictionary<string, UltraTreeNode> mKeys;
        int mInit;
        // The base TreeView selects, expands and collapses nodes by itself as a side effect of
        // changes made here; while mQuiet (all of its events) or mQuietSelect (its selection
        // events) is above 0 those are not passed on. mUserSelect tells whether the selection it
        // is changing now is passed on.
        int mQuiet, mQuietSelect;
        bool mUserSelect;

        public UltraTree()
        {
            mNodes = new TreeNodesCollection(base.Nodes, this, null);
            DrawMode = TreeViewDrawMode.OwnerDrawAll;
            ShowPlusMinus = false;
            UpdateItemHeight();
        }

        public new event BeforeNodeSelectEventHandler BeforeSelect;
        public new event AfterNodeSelectEventHandler AfterSelect;
        public new event BeforeNodeChangedEventHandler BeforeExpand;
        public new event AfterNodeChangedEventHandler AfterExpand;
        public new event BeforeNodeChangedEventHandler BeforeCollapse;
        public new event AfterNodeChangedEventHandler AfterCollapse;
        public new event AfterNodeChangedEventHandler AfterCheck;
        public new event BeforeNodeChangedEventHandler BeforeLabelEdit;

        /// <summary>Raised when the user starts dragging the selected node.</summary>
        public event EventHandler SelectionDragStart;

        public new TreeNodesCollection Nodes
        {
            get { return mNodes; }
        }

        /// <summary>The selected node as it is now, or nothing; later changes do not alter the collection.</summary>
        public SelectedNodesCollection SelectedNodes
        {
            get { return new SelectedNodesCollection(mSelected); }
        }

        internal UltraTreeNode Selection
        {
            get { return mSelected; }
        }

        /// <summary>The node with the focus. When it is removed, the node the base tree moves to takes over.</summary>
        public UltraTreeNode ActiveNode
        {
            get { return mActive; }
            set { mActive = value; Invalidate(); }
        }

        public UltraTreeEventManager EventManager
        {
            get { return mEventManager; }
        }

        public UltraTreeColumnSettings ColumnSettings
        {
            get { return mColumnSettings; }
        }

        /// <summary>Settings for the whole tree; LabelEdit is the one that matters.</summary>
        public Override Override { get; set; } = new Override();

        /// <summary>Called for every node drawn, to draw over it.</summary>
        public IUIElementDrawFilter DrawFilter { get; set; }

        public Appearance Appearance { get; set; } = new Appearance();

        public UltraTreeDisplayStyle DisplayStyle { get; set; }

        public new UIElementBorderStyle BorderStyle
        {
            get { return mBorderStyle; }
            set
            {
                mBorderStyle = value;
                base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
            }
        }

        /// <summary>The size at which each node's LeftImages are drawn.</summary>
        public Size LeftImagesSize
        {
            get { return mLeftImagesSize; }
            set { mLeftImagesSize = value; UpdateItemHeight(); }
        }

        /// <summary>The size at which each node's RightImages are drawn.</summary>
        public Size RightImagesSize
        {
            get { return mRightImagesSize; }
            set { mRightImagesSize = value; UpdateItemHeight(); }
        }

        bool EventsOn
        {
            get { return mEventManager.AllEventsEnabled && mInit == 0; }
        }

        /// <summary>Holds back every event of the tree until EndInit.</summary>
        public void BeginInit()
        {
            mInit++;
        }

        public void EndInit()
        {
            mInit--;
        }

        /// <summary>The first node with the key anywhere in the tree, or null.</summary>
        public UltraTreeNode GetNodeByKey(string key)
        {
            UltraTreeNode node;
            if (mKeys != null && mKeys.TryGetValue(key, out node) && node.Key == key && node.TreeView == this)
                return node;
            mKeys = new Dictionary<string, UltraTreeNode>();
            AddKeys(mNodes);
            return mKeys.TryGetValue(key, out node) ? node : null;
        }

        void AddKeys(TreeNodesCollection nodes)
        {
            foreach (UltraTreeNode node in nodes)
            {
                if (!mKeys.ContainsKey(node.Key))
                    mKeys.Add(node.Key, node);
                AddKeys(node.Nodes);
            }
        }

        /// <summary>The node on the row at the point in client coordinates, or null.</summary>
        public UltraTreeNode GetNodeFromPoint(int x, int y)
        {
            return (UltraTreeNode)GetNodeAt(x, y);
        }

        // The base tree moves its selection when it collapses the selected node's parent, and after
        // expanding all nodes; the tree's selection stays.
        public new void ExpandAll()
        {
            QuietSelect(base.ExpandAll);
        }

        public new void CollapseAll()
        {
            QuietSelect(base.CollapseAll);
        }

        /// <summary>Runs a change of the nodes, then drops removed nodes from the selection.</summary>
        internal void Change(Action action)
        {
            mQuiet++;
            try
            {
                action();
                if (InTree(SelectedNode) == null)
                    SelectedNode = null;
            }
            finally
            {
                mQuiet--;
            }
            mSelected = InTree(mSelected);
            if (InTree(mActive) == null)
                mActive = InTree(SelectedNode);
        }

        UltraTreeNode InTree(TreeNode node)
        {
            return node != null && node.TreeView == this ? (UltraTreeNode)node : null;
        }

        internal void QuietSelect(Action action)
        {
            mQuietSelect++;
            try
            {
                action();
            }
            finally
            {
                mQuietSelect--;
            }
        }

        /// <summary>Selects node (null: none) unless BeforeSelect cancels, raising the select events.</summary>
        internal void SelectNode(UltraTreeNode node)
        {
            if (node == mSelected || RaiseBeforeSelect(node))
                return;
            if (node != null)
                QuietSelect(() => SelectedNode = node);
            TakeSelection(node);
        }

        bool RaiseBeforeSelect(UltraTreeNode node)
        {
            if (BeforeSelect == null || !EventsOn)
                return false;
            BeforeSelectEventArgs e = new BeforeSelectEventArgs(new SelectedNodesCollection(node));
            BeforeSelect(this, e);
            return e.Cancel;
        }

        void TakeSelection(UltraTreeNode node)
        {
            mSelected = node;
            Invalidate();
            if (AfterSelect != null && EventsOn)
                AfterSelect(this, new SelectEventArgs(SelectedNodes));
        }

        internal void OnNodeChecked(UltraTreeNode node)
        {
            RaiseAfter(AfterCheck, node);
        }

        internal void BeginEdit(UltraTreeNode node)
        {
            if (RaiseBefore(BeforeLabelEdit, node) || Override.LabelEdit != DefaultableBoolean.True)
                return;
            LabelEdit = true;
            node.EditLabel();
        }

        bool RaiseBefore(BeforeNodeChangedEventHandler handler, TreeNode node)
        {
            if (handler == null || mQuiet > 0 || !EventsOn)
                return false;
            CancelableNodeEventArgs e = new CancelableNodeEventArgs((UltraTreeNode)node);
            handler(this, e);
            return e.Cancel;
        }

        void RaiseAfter(AfterNodeChangedEventHandler handler, TreeNode node)
        {
            if (handler != null && mQuiet == 0 && EventsOn)
                handler(this, new NodeEventArgs((UltraTreeNode)node));
        }

        void UpdateItemHeight()
        {
            ItemHeight = Math.Max(Font.Height, Math.Max(mLeftImagesSize.Height, mRightImagesSize.Height)) + 2;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateItemHeight();
        }

        // The base tree changes the selection by itself when nodes are removed or collapsed, or when
        // it is first shown; only a change it makes from a selected node (the arrow keys) is the user's.
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            mUserSelect = mQuiet == 0 && mQuietSelect == 0 && SelectedNode != null;
            if (mUserSelect)
                e.Cancel = RaiseBeforeSelect((UltraTreeNode)e.Node);
            base.OnBeforeSelect(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            if (mUserSelect)
            {
                mActive = (UltraTreeNode)e.Node;
                TakeSelection(mActive);
            }
            base.OnAfterSelect(e);
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            e.Cancel = RaiseBefore(BeforeExpand, e.Node);
            base.OnBeforeExpand(e);
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            RaiseAfter(AfterExpand, e.Node);
            base.OnAfterExpand(e);
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            e.Cancel = RaiseBefore(BeforeCollapse, e.Node);
            base.OnBeforeCollapse(e);
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            RaiseAfter(AfterCollapse, e.Node);
            base.OnAfterCollapse(e);
        }

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            LabelEdit = false;
            base.OnAfterLabelEdit(e);
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left && SelectionDragStart != null && EventsOn)
                SelectionDragStart(this, EventArgs.Empty);
            base.OnItemDrag(e);
        }

        /// <summary>
        /// A left click takes the focus. On the column before a node with children it expands or
        /// collapses it; anywhere else on the row it selects the node (and toggles its check box
        /// when on it), before the MouseDown handlers run.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                Focus();
            UltraTreeNode node = GetNodeFromPoint(e.X, e.Y);
            if (node != null && e.Button == MouseButtons.Left)
            {
                int x = node.Bounds.X;
                if (node.HasNodes && e.X < x && e.X >= x - Indent)
                    node.Expanded = !node.Expanded;
                else
                {
                    node.Selected = true;
                    ActiveNode = node;
                    if (node.NodeStyleResolved == NodeStyle.CheckBox && e.X >= x && e.X < x + CheckWidth)
                        node.CheckedState = node.CheckedState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>The base tree selects the clicked row when the button is released; that is not passed on.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            QuietSelect(() => base.OnMouseUp(e));
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            UltraTreeNode node = (UltraTreeNode)e.Node;
            Graphics g = e.Graphics;
            Rectangle row = e.Bounds, bounds = node.Bounds;
            Appearance look = node.Override.NodeAppearance, selectedLook = node.Override.SelectedNodeAppearance;
            bool selected = node == mSelected;
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                g.FillRectangle(brush, row);
                brush.Color = selected ? Pick(selectedLook.BackColor, SystemColors.Highlight) : look.BackColor;
                g.FillRectangle(brush, FullRowSelect ? Rectangle.FromLTRB(bounds.X, row.Y, row.Right, row.Bottom) : bounds);
            }
            int x = bounds.X - Indent / 2, y = row.Y + row.Height / 2;
            if (ShowLines)
                DrawLines(g, node, x, y, row);
            if (node.HasNodes)
            {
                g.FillRectangle(SystemBrushes.Window, x - 4, y - 4, 8, 8);
                g.DrawRectangle(SystemPens.GrayText, x - 4, y - 4, 8, 8);
                g.DrawLine(SystemPens.WindowText, x - 2, y, x + 2, y);
                if (!node.Expanded)
                    g.DrawLine(SystemPens.WindowText, x, y - 2, x, y + 2);
            }

            UIElementDrawParams drawParams = DrawFilter == null ? null : new UIElementDrawParams(g, bounds, node);
            if (drawParams != null)
                DrawFilter.DrawElement(DrawPhase.BeforeDrawForeground, drawParams);
            node.Draw(g, !Enabled ? SystemColors.GrayText
                : selected ? Pick(selectedLook.ForeColor, SystemColors.HighlightText) : Pick(look.ForeColor, ForeColor));
            if (node == mActive && Focused)
                ControlPaint.DrawFocusRectangle(g, bounds);
            if (drawParams != null)
                DrawFilter.DrawElement(DrawPhase.AfterDrawElement, drawParams);
        }

        /// <summary>Dotted lines joining the node at (x, y) to its siblings and its parents' siblings.</summary>
        void DrawLines(Graphics g, UltraTreeNode node, int x, int y, Rectangle row)
        {
            using (Pen pen = new Pen(SystemColors.GrayText) { DashStyle = DashStyle.Dot })
            {
                g.DrawLine(pen, x, y, x + Indent / 2, y);
                g.DrawLine(pen, x, row.Y, x, node.NextNode != null ? row.Bottom : y);
                for (UltraTreeNode parent = node.Parent; parent != null; parent = parent.Parent)
                {
                    x -= Indent;
                    if (parent.NextNode != null)
                        g.DrawLine(pen, x, row.Y, x, row.Bottom);
                }
            }
        }

        static Color Pick(Color color, Color fallback)
        {
            return color.IsEmpty ? fallback : color;
        }
    }
}
