// Stand-in for the Infragistics controls: Infragistics.Win.UltraWinTree.UltraTreeNode and its
// collections. A node is a TreeNode of the UltraTree's base TreeView; its key is the TreeNode's Name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public class UltraTreeNode : TreeNode
    {
        const TextFormatFlags TextFlags = TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter;

        readonly Override mOverride = new Override();
        TreeNodesCollection mNodes;
        NodeImagesCollection mLeftImages, mRightImages;
        CheckState mCheckedState;
        Font mFont, mFontBase;

        public UltraTreeNode(string key, string text)
            : base(text)
        {
            Name = key;
            mOverride.Changed += delegate { Changed(); };
        }

        /// <summary>The key GetNodeByKey finds the node by; several nodes may share one.</summary>
        public string Key
        {
            get { return Name; }
            set { Name = value; }
        }

        internal UltraTree Tree
        {
            get { return (UltraTree)TreeView; }
        }

        /// <summary>The collection holding the node, or null when it is in none.</summary>
        TreeNodesCollection Owner
        {
            get { return Parent != null ? Parent.Nodes : Tree != null ? Tree.Nodes : null; }
        }

        public new TreeNodesCollection Nodes
        {
            get
            {
                if (mNodes == null)
                    mNodes = new TreeNodesCollection(base.Nodes, null, this);
                return mNodes;
            }
        }

        public new UltraTreeNode Parent
        {
            get { return (UltraTreeNode)base.Parent; }
        }

        public bool HasNodes
        {
            get { return base.Nodes.Count > 0; }
        }

        /// <summary>Also kept by a node outside a tree, and shown once it is added.</summary>
        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                Action change = value ? (Action)Expand : Collapse;
                if (Tree == null)
                    change();
                else
                    Tree.QuietSelect(change);
            }
        }

        /// <summary>Setting it raises the tree's select events when the selection changes.</summary>
        public bool Selected
        {
            get { return Tree != null && Tree.Selection == this; }
            set
            {
                if (value && Tree != null)
                    Tree.SelectNode(this);
                else if (!value && Selected)
                    Tree.SelectNode(null);
            }
        }

        /// <summary>Setting it raises the tree's AfterCheck when the state changes.</summary>
        public CheckState CheckedState
        {
            get { return mCheckedState; }
            set
            {
                if (mCheckedState == value)
                    return;
                mCheckedState = value;
                Changed();
                if (Tree != null)
                    Tree.OnNodeChecked(this);
            }
        }

        /// <summary>The node's own settings: node style, image, font styles and colours.</summary>
        public Override Override
        {
            get { return mOverride; }
        }

        public NodeStyle NodeStyleResolved
        {
            get { return mOverride.NodeStyle == NodeStyle.CheckBox ? NodeStyle.CheckBox : NodeStyle.Standard; }
        }

        public bool MultilineResolved
        {
            get { return mOverride.Multiline == DefaultableBoolean.True; }
        }

        /// <summary>Images drawn before the text, each at the tree's LeftImagesSize.</summary>
        public NodeImagesCollection LeftImages
        {
            get
            {
                if (mLeftImages == null)
                    mLeftImages = new NodeImagesCollection(this);
                return mLeftImages;
            }
        }

        /// <summary>Images drawn after the text, each at the tree's RightImagesSize.</summary>
        public NodeImagesCollection RightImages
        {
            get
            {
                if (mRightImages == null)
                    mRightImages = new NodeImagesCollection(this);
                return mRightImages;
            }
        }

        public VAlign LeftImagesAlignment { get; set; }

        /// <summary>The rectangle of the node's check box, images and text in the tree's client coordinates.</summary>
        public new Rectangle Bounds
        {
            get
            {
                if (TreeView == null)
                    return Rectangle.Empty;
                Rectangle row = base.Bounds;
                return new Rectangle(row.X, row.Y, Draw(null, Color.Empty), row.Height);
            }
        }

        /// <summary>True when the node's row is shown in the tree's client area.</summary>
        public bool IsInView
        {
            get { return TreeView != null && IsVisible; }
        }

        public new UltraTreeNode PrevVisibleNode
        {
            get { return (UltraTreeNode)base.PrevVisibleNode; }
        }

        public new UltraTreeNode NextVisibleNode
        {
            get { return (UltraTreeNode)base.NextVisibleNode; }
        }

        public UltraTreeNode GetSibling(NodePosition position)
        {
            return (UltraTreeNode)(position == NodePosition.Next ? NextNode : PrevNode);
        }

        /// <summary>True when node lies anywhere below this node.</summary>
        public bool IsAncestorOf(UltraTreeNode node)
        {
            for (UltraTreeNode parent = node.Parent; parent != null; parent = parent.Parent)
            {
                if (parent == this)
                    return true;
            }
            return false;
        }

        /// <summary>Moves the node with its children to the end of nodes.</summary>
        public void Reposition(TreeNodesCollection nodes)
        {
            Reposition(nodes, -1);
        }

        /// <summary>Moves the node with its children to position index of nodes.</summary>
        public void Reposition(TreeNodesCollection nodes, int index)
        {
            nodes.Change(() =>
            {
                base.Remove();
                nodes.Base.Insert(index < 0 ? nodes.Count : index, this);
            });
        }

        /// <summary>Moves the node with its children just before (Previous) or after (Next) node.</summary>
        public void Reposition(UltraTreeNode node, NodePosition position)
        {
            TreeNodesCollection nodes = node.Owner;
            nodes.Change(() =>
            {
                base.Remove();
                nodes.Base.Insert(node.Index + (position == NodePosition.Next ? 1 : 0), this);
            });
        }

        public new void Remove()
        {
            if (Owner != null)
                Owner.Remove(this);
        }

        /// <summary>Expands every node above this one and scrolls the node into view.</summary>
        public void BringIntoView()
        {
            EnsureVisible();
        }

        public void BringIntoView(bool ignored)
        {
            EnsureVisible();
        }

        /// <summary>Raises the tree's BeforeLabelEdit and, unless it is cancelled, edits the label.</summary>
        public new void BeginEdit()
        {
            if (Tree != null)
                Tree.BeginEdit(this);
        }

        internal void EditLabel()
        {
            base.BeginEdit();
        }

        /// <summary>Redraws the node after a change of what it shows.</summary>
        internal void Changed()
        {
            mFont = null;
            if (TreeView != null)
                TreeView.Invalidate();
        }

        /// <summary>
        /// Lays out the check box, left images, appearance image, text and right images from the start
        /// of the node's row and answers their width; with a Graphics it also draws them.
        /// </summary>
        internal int Draw(Graphics g, Color foreColor)
        {
            UltraTree tree = Tree;
            Rectangle row = base.Bounds;
            int x = row.X;
            if (NodeStyleResolved == NodeStyle.CheckBox)
            {
                if (g != null)
                    ControlPaint.DrawCheckBox(g, x + 1, row.Y + (row.Height - 13) / 2, 13, 13,
                        mCheckedState == CheckState.Checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                x += UltraTree.CheckWidth;
            }
            x = DrawImages(g, LeftImages, tree.LeftImagesSize, x, row);
            Image image = mOverride.NodeAppearance.GetImage(null);
            if (image != null)
                x = DrawImages(g, new[] { image }, image.Size, x, row);

            if (mFont == null || mFontBase != tree.Font)
            {
                mFontBase = tree.Font;
                mFont = mOverride.NodeAppearance.GetFont(mFontBase);
            }
            int width = TextRenderer.MeasureText(Text, mFont, Size.Empty, TextFlags).Width;
            if (g != null)
                TextRenderer.DrawText(g, Text, mFont, new Rectangle(x, row.Y, width, row.Height), foreColor, TextFlags);
            x = DrawImages(g, RightImages, tree.RightImagesSize, x + width, row);
            return x - row.X;
        }

        static int DrawImages(Graphics g, IList<Image> images, Size size, int x, Rectangle row)
        {
            foreach (Image image in images)
            {
                if (g != null)
                    g.DrawImage(image, x, row.Y + (row.Height - size.Height) / 2, size.Width, size.Height);
                x += size.Width;
            }
            return x;
        }
    }

    /// <summary>The child nodes of a tree or of a node.</summary>
    public class TreeNodesCollection : IEnumerable
    {
        readonly TreeNodeCollection mNodes;
        readonly UltraTree mTree;
        readonly UltraTreeNode mParent;

        internal TreeNodesCollection(TreeNodeCollection nodes, UltraTree tree, UltraTreeNode parent)
        {
            mNodes = nodes;
            mTree = tree;
            mParent = parent;
        }

        internal TreeNodeCollection Base
        {
            get { return mNodes; }
        }

        public int Count
        {
            get { return mNodes.Count; }
        }

        public UltraTreeNode this[int index]
        {
            get { return (UltraTreeNode)mNodes[index]; }
        }

        public UltraTreeNode Add(string key, string text)
        {
            return Insert(Count, key, text);
        }

        /// <summary>Adds a new node or one removed before, with its children.</summary>
        public void Add(UltraTreeNode node)
        {
            Insert(Count, node);
        }

        public void AddRange(UltraTreeNode[] nodes)
        {
            Change(() => mNodes.AddRange(nodes));
        }

        public UltraTreeNode Insert(int index, string key, string text)
        {
            UltraTreeNode node = new UltraTreeNode(key, text);
            Insert(index, node);
            return node;
        }

        public void Insert(int index, UltraTreeNode node)
        {
            Change(() => mNodes.Insert(index, node));
        }

        public void Remove(UltraTreeNode node)
        {
            Change(() => mNodes.Remove(node));
        }

        public void RemoveAt(int index)
        {
            Change(() => mNodes.RemoveAt(index));
        }

        public void Clear()
        {
            Change(mNodes.Clear);
        }

        /// <summary>The position of the first node in this collection with the key, or -1.</summary>
        public int IndexOf(string key)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Key == key)
                    return i;
            }
            return -1;
        }

        /// <summary>Walks the nodes as they are now; changing the collection meanwhile does not disturb it.</summary>
        public NodeEnumerator GetEnumerator()
        {
            UltraTreeNode[] nodes = new UltraTreeNode[Count];
            mNodes.CopyTo(nodes, 0);
            return new NodeEnumerator(nodes);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>Runs a change of the nodes, through the tree when the collection is in one.</summary>
        internal void Change(Action action)
        {
            UltraTree tree = mTree ?? mParent.Tree;
            if (tree == null)
                action();
            else
                tree.Change(action);
        }
    }

    public class NodeEnumerator : IEnumerator
    {
        readonly UltraTreeNode[] mNodes;
        int mIndex = -1;

        internal NodeEnumerator(UltraTreeNode[] nodes)
        {
            mNodes = nodes;
        }

        public UltraTreeNode Current
        {
            get { return mNodes[mIndex]; }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            return ++mIndex < mNodes.Length;
        }

        public void Reset()
        {
            mIndex = -1;
        }
    }

    /// <summary>The selected nodes: the one selected node, or none. It is also what a node drag carries.</summary>
    public class SelectedNodesCollection : ReadOnlyCollection<UltraTreeNode>
    {
        internal SelectedNodesCollection(UltraTreeNode node)
            : base(node == null ? new UltraTreeNode[0] : new[] { node })
        {
        }
    }

    /// <summary>A node's left or right images; a change redraws the node.</summary>
    public class NodeImagesCollection : Collection<Image>
    {
        readonly UltraTreeNode mOwner;

        internal NodeImagesCollection(UltraTreeNode owner)
        {
            mOwner = owner;
        }

        protected override void InsertItem(int index, Image item)
        {
            base.InsertItem(index, item);
            mOwner.Changed();
        }

        protected override void SetItem(int index, Image item)
        {
            base.SetItem(index, item);
            mOwner.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            mOwner.Changed();
        }
    }
}
