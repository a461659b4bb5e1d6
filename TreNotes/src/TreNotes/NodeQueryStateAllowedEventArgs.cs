/*
 * Carries a tree node, a drop-line position and the drop-line states allowed for that node.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTree;

namespace TreNotes
{
	internal class NodeQueryStateAllowedEventArgs : EventArgs
	{
		public UltraTreeNode Node;
		public NodeDropLinePositions DropLinePosition;
		public NodeDropLinePositions StatesAllowed;
	}
}
