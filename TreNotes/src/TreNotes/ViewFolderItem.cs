/*
 * A view folder node that stores a category, a short priority and a due date next to the data kept
 * by BasicItem, and is built either from a binary stream or from a name with an optional icon.
 */
using System;
using System.IO;

namespace TreNotes
{
    /// <summary>
    /// Summary description for ViewFolderItem.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    internal class ViewFolderItem : BasicItem, IComparable
    {

        protected string mCategory;

        protected short mPriority;
        protected DateTime mDueDate;

        /// <summary>
        /// The stream and the format version go straight to the BasicItem constructor; this
        /// constructor adds no reading of its own.
        /// </summary>
        public ViewFolderItem(BinaryReader Reader, int iVersion)
            : base(Reader, iVersion)
        {
        }

        public ViewFolderItem(short wIcon, string ItemName)
            : base(wIcon, ItemType.ViewFolder, ItemName)
        {
        }

        /// <summary>
        /// Same as the icon overload with icon 0.
        /// </summary>
        public ViewFolderItem(string ItemName)
            : base(0, ItemType.ViewFolder, ItemName)
        {
        }

        public string Category
        {
            get
            {
                return mCategory;
            }

            set
            {
                mCategory = value;
            }
        }

        public short Priority
        {
            get
            {
                return mPriority;
            }

            set
            {
                mPriority = value;
            }
        }

        public DateTime DueDate
        {
            get
            {
                return mDueDate;
            }

            set
            {
                mDueDate = value;
            }
        }
    }
}
