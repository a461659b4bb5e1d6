using System;
using Infragistics.Win.UltraWinTree;

namespace TreNotes
{
    /// <summary>
    /// Keeps the nodes of a tree drawn by ViewDisplay in step with the items after an item is
    /// added, changed or moved in the file. Nodes are keyed by their item's hash code.
    /// </summary>
    class ItemMgr
    {
        public enum SelectionModes
        {
            UpdateSelection,        // select the node afterwards
            NoSelectionUpdate
        }

        private UltraTree mTree;
        private UltraTreeHelpers mHelper;

        public ItemMgr(UltraTree Tree)
        {
            mTree = Tree;
            mHelper = new UltraTreeHelpers(Tree);
        }

        /// <summary>
        /// Shows NewItem, already added to ParentItem (the parent DataFile.AddItem returned, so
        /// iLevel is already applied), under ParentItem's node in ParentItem's order, refreshes
        /// the parent and its ancestors and selects the new node. A new item the view's filters
        /// hide gets no node.
        /// </summary>
        public void AddItem(ViewDisplay View, int iLevel, BasicItem ParentItem, StdItem NewItem)
        {
            UltraTreeNode ParentNode = mTree.GetNodeByKey(Convert.ToString(ParentItem.GetHashCode()));
            UltraTreeNode NewNode = View.DisplayStdItem(mTree, NewItem, ParentNode, true,
                GetNodeIndex(ParentItem, ParentNode, NewItem));

            View.UpdateStatusDisplay(mTree, ParentNode);
            if (NewNode != null)
                mHelper.SelectNode(NewNode);
        }

        /// <summary>
        /// Redraws the node of a changed item (or the stats of a folder), with its ancestors, and
        /// moves it to its item's place among ParentItem's children when its parent node shows
        /// ParentItem. A node the view's filters now hide is removed.
        /// </summary>
        public void UpdateItem(ViewDisplay View, BasicItem ParentItem, UltraTreeNode Node, SelectionModes Mode)
        {
            if (Node.Tag is StdItem ? View.UpdateStdItem(mTree, Node) : View.UpdateStatusDisplay(mTree, Node))
                Place(ParentItem, Node, Mode);
        }

        /// <summary>
        /// As UpdateItem after a change of progress: only the status image, the completed look and
        /// the ancestors' progress are redrawn.
        /// </summary>
        public void UpdateItemProgress(ViewDisplay View, BasicItem ParentItem, UltraTreeNode Node, SelectionModes Mode)
        {
            if (View.UpdateStatusDisplay(mTree, Node))
                Place(ParentItem, Node, Mode);
        }

        /// <summary>
        /// Puts the child nodes of Node in the order of Item's children, after those were sorted.
        /// </summary>
        public void SortBranch(BasicItem Item, UltraTreeNode Node)
        {
            int iIndex = 0;

            mTree.BeginUpdate();
            try
            {
                foreach (BasicItem Child in Item)
                {
                    int iAt = Node.Nodes.IndexOf(Convert.ToString(Child.GetHashCode()));
                    if (iAt < 0)
                        continue;       // a filtered item has no node
                    // Reposition keeps the node's state (selection, expansion) where Clear would not.
                    if (iAt != iIndex)
                        Node.Nodes[iAt].Reposition(Node.Nodes, iIndex);
                    iIndex++;
                }
            }
            finally
            {
                mTree.EndUpdate();
            }
        }

        private void Place(BasicItem ParentItem, UltraTreeNode Node, SelectionModes Mode)
        {
            UltraTreeNode ParentNode = Node.Parent;

            if (ParentNode != null && ParentNode.Tag == ParentItem)
            {
                int iIndex = GetNodeIndex(ParentItem, ParentNode, (BasicItem)Node.Tag);
                if (iIndex != Node.Index)
                    Node.Reposition(ParentNode.Nodes, iIndex);
            }

            if (Mode == SelectionModes.UpdateSelection)
                mHelper.SelectNode(Node);
        }

        /// <summary>
        /// The position for Item's node among ParentNode's children: the number of Item's earlier
        /// siblings that have a node there (filtered items have none).
        /// </summary>
        private static int GetNodeIndex(BasicItem ParentItem, UltraTreeNode ParentNode, BasicItem Item)
        {
            int iIndex = 0;

            for (int i = ParentItem.IndexOf(Item) - 1; i >= 0; i--)
                if (ParentNode.Nodes.IndexOf(Convert.ToString(ParentItem[i].GetHashCode())) >= 0)
                    iIndex++;
            return iIndex;
        }
    }
}
