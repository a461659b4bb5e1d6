/*
 * Exports part of the current note tree to a separate data file by copying chosen items under a
 * fresh FolderItem root, then optionally deleting the originals. ExportItems picks the path: an
 * explicit selection or one item is copied directly, and the other modes walk the whole tree
 * through ExportBranch. ProcessItem decides per item whether to copy it and whether the original
 * is queued in ItemsToDel. Every copy has its links stripped, and the queued originals are removed
 * only after the file is written.
 */
using System;
using System.Collections;

namespace TreNotes
{
	/// <summary>
	/// Summary description for ItemExport.
	/// </summary>
	internal class ItemExport
	{
		/// <summary>
		/// Values are matched against the integer mType; SelectedItems is handled only in
		/// ExportItems, never by ExportBranch or ProcessItem.
		/// </summary>
		private enum ExportTypes
		{
			CompletedItems  		= 0,
			CompletedItemsWithHierarchy = 1,
			ItemWithChildren			= 2,
			SelectedItems				= 3
		}

		private CommonData mAppData;
		/// <summary>
		/// Root of the new tree, created fresh by each ExportItems call; the CompletedItems mode
		/// places every match directly under it.
		/// </summary>
		private FolderItem mRoot;
		private bool		mDeleteAfter;
		private int			mType;
		private ArrayList mSelItems;

		/// <summary>
		/// Originals whose copies went into the export, in the order they were copied; deleted only
		/// when mDeleteAfter is set.
		/// </summary>
		private ArrayList ItemsToDel;

		/// <summary>
		/// Strips the links whose ItemLink is set from a cloned item, so the exported copy does not
		/// point back into the source tree.
		/// </summary>
		private void RemoveItemLinks(StdItem AItem)
		{
			System.Collections.IEnumerator LinkEnum = null;
            LinkItem LItem;
            System.Collections.Generic.List<LinkItem> Links = null;

            LItem = null;

            if (AItem.HasLinks() == true)
            {
                LinkEnum = AItem.GetLinkEnumerator();
                Links = new System.Collections.Generic.List<LinkItem>();
                while (LinkEnum.MoveNext())
                {
                    LItem = (LinkItem)LinkEnum.Current;

                    if (LItem.ItemLink != null)
                    {
                        Links.Add(LItem);
                    }
                }
                // The links are gathered into a separate list first, so the removal does not run
                // while the item's own link enumerator is still walking them.
                LinkEnum = Links.GetEnumerator();

                while (LinkEnum.MoveNext())
                {
                    AItem.RemoveLink((LinkItem)LinkEnum.Current);
                }
            }

		}

		/// <summary>
		/// Returns how many items were copied at or below Parent's children, counting each copy
		/// once at its own level and adding the totals from the recursive calls.
		/// </summary>
		private int ExportBranch(BasicItem ExportParent, BasicItem Parent)
		{
			int iRetVal;
			StdItem AItem = null;
			StdItem ChildItem;
			System.Collections.IEnumerator ChildEnum = null;

			iRetVal = 0;
			AItem = null;
			
			ChildEnum = Parent.GetEnumerator();

			while (ChildEnum.MoveNext())
			{
				ChildItem = (StdItem)ChildEnum.Current;

				AItem = ProcessItem(ExportParent, ChildItem);
				if (AItem != null)
				{
					iRetVal++;
				}

				// The modes differ in where copies go: CompletedItems always recurses with mRoot,
				// so a completed grandchild lands directly under the root, while the hierarchy
				// mode nests descendants under the copy and recurses only when this child was
				// copied.
				switch (mType)
				{
					case (int)ExportTypes.CompletedItems:
						iRetVal += ExportBranch(mRoot, ChildItem);
						break;

					case (int)ExportTypes.CompletedItemsWithHierarchy:
						if (AItem != null)
						{
							iRetVal += ExportBranch(AItem, ChildItem);
						}
						break;

					case (int)ExportTypes.ItemWithChildren:
						iRetVal += ExportBranch(AItem, ChildItem);
						break;

					default:
						break;
				}
			}

			return iRetVal;
		}

		/// <summary>
		/// Clones AItem under Parent when the mode accepts it and returns the clone, or null when
		/// the item was skipped.
		/// </summary>
		private StdItem ProcessItem(BasicItem Parent, StdItem AItem)
		{
			StdItem Result = null;

			Result = null;

			bool Add = false;
			bool Del = true;

			switch (mType)
			{
				case (int)ExportTypes.CompletedItems:
					if (AItem.Progress == 100)
					{
						Add = true;
					}
					break;

				case (int)ExportTypes.CompletedItemsWithHierarchy:
					if (AItem.Progress == 100)
					{
						Add = true;
					}
					else if (IsAnyChildrenCompleted(AItem))
					{
						Add = true;
						// An incomplete item is copied only to hold its completed descendants, so
						// the original stays in the source tree.
						Del = false;
					}
					break;

				case (int)ExportTypes.ItemWithChildren:
					Add = true;
					break;

				default:
					break;
			}

			if (Add)
			{
				Result = (StdItem)AItem.Clone();
				Result.CreatedTime = AItem.CreatedTime;
				RemoveItemLinks(Result);

				Parent.Add(Result);

				if (Del)
				{
					ItemsToDel.Add(AItem);
				}
			}

			return Result;
		}

		/// <summary>
		/// Depth-first search that stops at the first descendant whose Progress is 100; an item
		/// with no children gives false.
		/// </summary>
		private bool IsAnyChildrenCompleted(StdItem Parent)
		{
			System.Collections.IEnumerator ChildEnum = null;
			StdItem Item;

			Item = null;

			ChildEnum = Parent.GetEnumerator();
			while (ChildEnum.MoveNext())
			{
				Item = (StdItem)ChildEnum.Current;

				if (Item.Progress == 100)
				{
					return true;
				}

				if (IsAnyChildrenCompleted(Item))
				{
					return true;
				}
			}

			return false;
		}

		public ItemExport(CommonData AppData, int iType, ArrayList SelItems, bool bDelAfter)
		{
			this.mAppData = AppData;
			this.mDeleteAfter = bDelAfter;
			this.mType = iType;
			this.mSelItems = SelItems;
			this.ItemsToDel = new ArrayList();
		}

		/// <summary>
		/// Builds the export tree, saves it to Filename when anything was copied, and returns the
		/// number of items copied.
		/// </summary>
		public int ExportItems(string Filename, BasicItem CurSel)
		{
			StdItem AItem;
			int iNumExported;
			System.Collections.IEnumerator AnEnum = null;
			StdItem ItemClone;
			DataFile TheFile = null;
			System.Collections.IEnumerator ItemEnum = null;

			AItem = null;
			ItemClone = null;
				
			iNumExported = 0;
		
			// First create a new tree, use same name as original.
			mRoot = new FolderItem(mAppData.CurFile.Root.Name);

			switch (mType)
			{
				case (int)ExportTypes.ItemWithChildren:
				
					AItem = (StdItem)((StdItem)CurSel).Clone();
					AItem.CreatedTime = ((StdItem)CurSel).CreatedTime;
					RemoveItemLinks(AItem);

					mRoot.Add(AItem);
					// The +1 below counts CurSel itself; with two children that each have one
					// child, ExportBranch returns 4 and the result is 5.
					ItemsToDel.Add(CurSel);

					// Now add all of its children.
					iNumExported = ExportBranch(AItem, CurSel) + 1;

					break;

				case (int)ExportTypes.SelectedItems:
			
					AnEnum = this.mSelItems.GetEnumerator();
					while (AnEnum.MoveNext())
					{
						AItem = (StdItem)AnEnum.Current;
						ItemClone = (StdItem)AItem.Clone();
						ItemClone.CreatedTime = AItem.CreatedTime;
						RemoveItemLinks(ItemClone);

						mRoot.Add(ItemClone);
						ItemsToDel.Add(AItem);
					}

					iNumExported = this.mSelItems.Count;


					break;

				default:

					// Both completed modes, and any other type value, scan the whole tree from the
					// current file's root.
					iNumExported = ExportBranch(mRoot, mAppData.CurFile.Root);
					break;

			}

			// No file is written when nothing matched.
			if (iNumExported > 0)
			{
				TheFile = new DataFile(Filename, mRoot, mAppData.CurFile.NoteType);
				TheFile.Save();
			}

			// Now, delete the ones we're supposed to.
			if (mDeleteAfter == true)
			{
				// Originals are deleted only after the save, and each one is detached from its
				// parent before Delete runs.
				ItemEnum = this.ItemsToDel.GetEnumerator();
				while (ItemEnum.MoveNext())
				{
					AItem = (StdItem)ItemEnum.Current;

					AItem.Parent.Remove(AItem);
					AItem.Delete();
					mAppData.CurFile.Modified = true;
				}
			}

			return iNumExported;
		}
	}
}
