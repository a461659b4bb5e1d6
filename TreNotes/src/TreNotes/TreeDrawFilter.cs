using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace TreNotes
{
    /// <summary>
    /// The main tree's draw filter while an item is dragged: it shows where the item would land,
    /// as a line above or below the node under the pointer, or a frame round it (on the node).
    /// </summary>
    class TreeDrawFilter : IUIElementDrawFilter
    {
        private UltraTreeNode mDropHighlightNode;
        private NodeDropLinePositions mDropLinePosition;

        /// <summary>
        /// Raised when the highlight changes and the tree must be redrawn.
        /// </summary>
        public event EventHandler Invalidate;

        /// <summary>
        /// Asks which drop positions a node takes (StatesAllowed starts as All); a handler may also
        /// set EdgeSensitivity for the node.
        /// </summary>
        public event NodeQueryStateAllowedEventHandler NodeQueryStateAllowed;

        /// <summary>
        /// Height in pixels of the zones at the top and bottom of a node that mean above and below.
        /// </summary>
        public int EdgeSensitivity { get; set; }

        /// <summary>
        /// The node the dragged item would be dropped at, or null.
        /// </summary>
        public UltraTreeNode DropHighlightNode
        {
            get { return mDropHighlightNode; }
        }

        /// <summary>
        /// Where, relative to DropHighlightNode, the item would land; None with no node.
        /// </summary>
        public NodeDropLinePositions DropLinePosition
        {
            get { return mDropLinePosition; }
        }

        /// <summary>
        /// Highlights Node for a drop at PointInTree (tree client coordinates): the position comes
        /// from the pointer's place in the node's edge zones, limited to the allowed positions
        /// (on the node when its edge is not allowed). No position allowed leaves no highlight.
        /// </summary>
        public void SetDropHighlightNode(UltraTreeNode Node, Point PointInTree)
        {
            NodeQueryStateAllowedEventArgs e = new NodeQueryStateAllowedEventArgs();
            e.Node = Node;
            e.DropLinePosition = GetPosition(Node.Bounds, PointInTree.Y);
            e.StatesAllowed = NodeDropLinePositions.All;
            if (NodeQueryStateAllowed != null)
                NodeQueryStateAllowed(this, e);

            // Worked out again as the handler may have changed EdgeSensitivity.
            NodeDropLinePositions Pos = GetPosition(Node.Bounds, PointInTree.Y) & e.StatesAllowed;
            if (Pos == NodeDropLinePositions.None)
                Pos = e.StatesAllowed & NodeDropLinePositions.OnNode;
            SetDropHighlight(Pos == NodeDropLinePositions.None ? null : Node, Pos);
        }

        public void ClearDropHighlight()
        {
            SetDropHighlight(null, NodeDropLinePositions.None);
        }

        public void DrawElement(DrawPhase Phase, UIElementDrawParams DrawParams)
        {
            if (Phase != DrawPhase.AfterDrawElement || DrawParams.Context != mDropHighlightNode)
                return;

            Rectangle r = DrawParams.ElementRect;
            using (Pen LinePen = new Pen(SystemColors.Highlight, 2))
            {
                if (mDropLinePosition == NodeDropLinePositions.OnNode)
                    DrawParams.Graphics.DrawRectangle(LinePen, r.X + 1, r.Y + 1, r.Width - 2, r.Height - 2);
                else
                {
                    int y = mDropLinePosition == NodeDropLinePositions.AboveNode ? r.Top + 1 : r.Bottom - 1;
                    DrawParams.Graphics.DrawLine(LinePen, r.Left, y, r.Right, y);
                }
            }
        }

        private NodeDropLinePositions GetPosition(Rectangle Bounds, int y)
        {
            if (y < Bounds.Top + EdgeSensitivity)
                return NodeDropLinePositions.AboveNode;
            if (y >= Bounds.Bottom - EdgeSensitivity)
                return NodeDropLinePositions.BelowNode;
            return NodeDropLinePositions.OnNode;
        }

        private void SetDropHighlight(UltraTreeNode Node, NodeDropLinePositions Pos)
        {
            if (Node == mDropHighlightNode && Pos == mDropLinePosition)
                return;
            mDropHighlightNode = Node;
            mDropLinePosition = Pos;
            if (Invalidate != null)
                Invalidate(this, EventArgs.Empty);
        }
    }
}
