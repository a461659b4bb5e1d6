/*
 * Holds one tree node as a cut or copied item and pastes it under the selected node. A cut
 * detaches the node and its item at once, and a paste reattaches those same objects. A copy is
 * cloned on paste, and the user may also have its descendants cloned, each with a creation time
 * unique within that paste. A non-manual sort key then re-sorts the target branch, and only the
 * item name reaches the system clipboard.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using Microsoft.Win32;

using Infragistics.Win.UltraWinTree;

namespace TreNotes
{
	internal class ItemClip
	{
		private UltraTreeNode ClipNode;	// Node for Cut or Copied item
		private bool bCutAction;		// True if Cut, false if Copy
		private Hashtable DateCheck;	// Table to verify no duplicate date/times created

		public ItemClip(UltraTreeNode ANode)
		{
			ClipNode = ANode;
			bCutAction = false;
		}

		/// <summary>
		/// A copy may be pasted anywhere; a cut may not go onto itself or into its own subtree.
		/// </summary>
		public bool CanPaste(UltraTreeNode CurSel)
		{
			bool Allowed;

			Allowed = ClipNode != null;

			if (Allowed && bCutAction == false)
				return(true);

			if (Allowed && CurSel == ClipNode)
				Allowed = false;

			if (Allowed && ClipNode.IsAncestorOf(CurSel))
				Allowed = false;

			return(Allowed);
		}

		public void Cut(UltraTree Ctrl)
		{
			UltraTreeNode PrevNode = null;
			StdItem AItem = null;

			// The node above the cut one takes the selection afterwards, or the first root node if
			// there is none.
			PrevNode = ClipNode.PrevVisibleNode;
			if (PrevNode == null)
				PrevNode = Ctrl.Nodes[0];

			AItem = (StdItem)(ClipNode.Tag);

			// Clipboard failures are ignored and the cut goes ahead.
			try
			{
				Clipboard.SetDataObject(AItem.Name, true);
			}
			catch(System.Runtime.InteropServices.ExternalException)
			{

			}

			bCutAction = true;

			ClipNode.Parent.Nodes.Remove(ClipNode);
			AItem.Parent.Remove(AItem);

			PrevNode.Selected = true;
			Ctrl.ActiveNode = PrevNode;
			PrevNode.BringIntoView();
		}

		public void Copy(UltraTree Ctrl)
		{
			try
			{
				// As for Cut, only the name goes to the system clipboard; the tree stays as it is.
				Clipboard.SetDataObject(((StdItem)ClipNode.Tag).Name, true);
			}
			catch(System.Runtime.InteropServices.ExternalException)
			{

			}

			bCutAction = false;
		}

		public void Paste(UltraTree Ctrl, ViewDisplay Disp)
		{
			BasicItem PItem = null;
			UltraTreeNode Node = null;

			PItem = null;
			Node = Ctrl.SelectedNodes[0];
			PItem = (BasicItem)(Node.Tag);

			StdItem AItem = null;
			StdItem PasteItem = null;
			UltraTreeNode NewNode = null;

			AItem = (StdItem)(ClipNode.Tag);

			if (bCutAction == true)
			{
				// The detached node and its item are reattached as they are, so the whole subtree
				// moves with them.
				Node.Nodes.Add(ClipNode);
				PItem.Add(AItem);
				NewNode = ClipNode;

				// The manual sort key leaves children in their existing order; any other key re-sorts
				// the branch.
				if (PItem.SortKey != SortType.SortManual)
				{
					PItem.SortChildren(new ItemComparer(PItem.SortKey, PItem.Ascending));

					ItemMgr Mgr = new ItemMgr(Ctrl);
					Mgr.SortBranch(PItem, Node);
				}
			}
			else
			{
				DateCheck = new Hashtable();
				// Counted before the clone is added, since pasting onto the copied node itself
				// adds the clone to this same item.
				int ChildCount = AItem.Count;

				PasteItem = (StdItem)AItem.Clone();
				PItem.Add(PasteItem);

				// The clone's creation time is recorded first so no descendant copied below can
				// take it.
				DateCheck.Add(PasteItem.CreatedTime, null);

				// The question is asked only for an item with children whose node is not an
				// ancestor of the target.
				if (ChildCount > 0 && ClipNode.IsAncestorOf(Node) == false)
				{
					AppRes Res = new AppRes();

					DialogResult Result = MessageBox.Show(Res.GetString("AskPaste"),
						System.Windows.Forms.Application.SafeTopLevelCaptionFormat,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						
					if (Result == DialogResult.Yes)
					{
						IEnumerator AEnum = null;
						AEnum = AItem.GetEnumerator();

						// Pasted onto the copied node itself, the clone is its last child, and the
						// walk stops there.
						while(AEnum.MoveNext() && AEnum.Current != PasteItem)
						{
							CopyChildren((StdItem)AEnum.Current, PasteItem);
						}
					}
				}

				DateCheck = null;

				if (PItem.SortKey != SortType.SortManual)
				{
					PItem.SortChildren(new ItemComparer(PItem.SortKey, PItem.Ascending));
					NewNode = Disp.DisplayStdItem(Ctrl, PasteItem, Node, true, -1);

					ItemMgr Mgr = new ItemMgr(Ctrl);
					Mgr.SortBranch(PItem, Node);
				}
				else
					NewNode = Disp.DisplayStdItem(Ctrl, PasteItem, Node, true, -1);
			}

			NewNode.Selected = true;
			Ctrl.ActiveNode = NewNode;
			NewNode.BringIntoView(true);

			// A cut is pasted only once; a copy stays on the clip for repeated pastes.
			if (bCutAction)
			{
				bCutAction = false;
				ClipNode = null;
			}
		}

		public void Reset()
		{
			ClipNode = null;
			bCutAction = false;
		}

		protected void CopyChildren(StdItem AItem, StdItem Parent)
		{
			StdItem NewItem = null;
			IEnumerator AEnum = null;

			NewItem = (StdItem)AItem.Clone();
			Parent.Add(NewItem);

			// Change create date to a non-existent date
			while(true == DateCheck.ContainsKey(NewItem.CreatedTime) )
			{
				NewItem.CreatedTime = NewItem.CreatedTime.AddMilliseconds(100);
			}

			DateCheck.Add(NewItem.CreatedTime, null);

			AEnum = AItem.GetEnumerator();
			while(AEnum.MoveNext())
			{
				CopyChildren((StdItem)AEnum.Current, NewItem);
			}
		}
	}
}
