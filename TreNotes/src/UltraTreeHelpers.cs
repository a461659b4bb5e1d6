/*
 * Wraps one tree control to select a node, fetch its first root node, and fetch the first selected
 * node, or null when none is selected.
 */
using System;
using Infragistics.Win.UltraWinTree;

/// <summary>
/// Helper routines
/// </summary>
internal class UltraTreeHelpers
{
	protected UltraTree Ctrl;
	
	public UltraTreeHelpers(UltraTree TreeCtrl)
	{
		Ctrl = TreeCtrl;
	}

	public void SelectNode(UltraTreeNode ANode)
	{
		// An ArgumentException raised while selecting is swallowed.
		try
		{
			ANode.Selected = true;
			Ctrl.ActiveNode = ANode;
			ANode.BringIntoView();
		}
		catch(System.ArgumentException)
		{
		}
	}

	public UltraTreeNode GetRoot()
	{
		return Ctrl.Nodes[0];
	}

	public UltraTreeNode GetSelectedNode()
	{
		UltraTreeNode Node;

		if (Ctrl.SelectedNodes.Count == 0)
			Node = null;
		else
			Node = Ctrl.SelectedNodes[0];

		return(Node);
	}
}
