using System;
using System.Collections.Generic;
using System.CodeDom;
using System.Collections;
using Infragistics.Win.UltraWinTree;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace TreNotes
{
    /// <summary>
    /// Orders top-level group nodes by key, reversed when bDir is false. Due date, priority and
    /// progress keys are numeric strings, and others compare as text.
    /// </summary>
    class NonDefSortComparer : IComparer
    {
        private ViewType GrpType = ViewType.DefaultView;
        private bool bAsc = true;

        public NonDefSortComparer(ViewType AType, [MarshalAs(UnmanagedType.U1)] bool bDir)
        {
            GrpType = AType;
            bAsc = bDir;
        }

        #region IComparer Members

        // We only apply ths sorting to the first level group, as there are no subitems
		public virtual int Compare( Object Obj1, Object Obj2 )
		{
            int iResult = 0;
            UltraTreeNode TreeNode1 = null;
            UltraTreeNode TreeNode2 = null;

            TreeNode1 = (UltraTreeNode)Obj1;
            TreeNode2 = (UltraTreeNode)Obj2;

            iResult = 0;

            // Getting to all the group types
            switch (GrpType)
            {
                case ViewType.DefaultView:
                    // String.Compare is culture-sensitive, so the order of category names follows
                    // the current culture.
                    iResult = String.Compare(TreeNode1.Key, TreeNode2.Key);
                    break;

                case ViewType.CategoryView:
                    iResult = String.Compare(TreeNode1.Key, TreeNode2.Key);
                    break;

                case ViewType.DueDateView:
                    // Convert.ToInt32 throws FormatException on a key that is not numeric, and a
                    // null key gives 0.
                    int DueInt1 = Convert.ToInt32(TreeNode1.Key);
                    int DueInt2 = Convert.ToInt32(TreeNode2.Key);

                    if (DueInt1 < DueInt2)
                        iResult = -1;
                    else if (DueInt1 > DueInt2)
                        iResult = 1;
                    else
                        iResult = 0;

                    break;

                case ViewType.PriorityView:
                case ViewType.ProgressView:
                    int PriorityInt1 = Convert.ToInt32(TreeNode1.Key);
                    int PriorityInt2 = Convert.ToInt32(TreeNode2.Key);

                    if (PriorityInt1 < PriorityInt2)
                        iResult = -1;
                    else if (PriorityInt1 > PriorityInt2)
                        iResult = 1;
                    break;
            }

            // Reversing the sign keeps ties at 0 in both directions.
            if (!bAsc)
                iResult = -iResult;

            return iResult;
        }

		#endregion
    }
}
