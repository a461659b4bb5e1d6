using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;
using Microsoft.Win32;

using System.Security.Cryptography;
using System.Threading;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;

namespace TreNotes
{
    internal class FoundItem
    {
        public string  Name;
        public int     IconIndex;
        public string  Filename;
        public int     FileID;
    }

    /// <summary>
    /// Search settings plus a result list guarded by locking on the list itself.
    /// </summary>
    internal class FileFind
    {
        private string      mFolder;
        private bool        mRecursive;
        private List<FoundItem>  mFoundItems;

        private string        mCurrentFile;
        private ItemFind      mCriteria;

        public FileFind()
        {
            mFoundItems = new List<FoundItem>();
        }

        public string Folder{ get { return mFolder; }  set { mFolder = value; }}
        public bool Recursive { get { return mRecursive; } set { mRecursive=value;} }
        public string CurrentFile { get { return mCurrentFile; } set { mCurrentFile=value; } }
        
        public ItemFind Criteria { get { return mCriteria; } 
                                   set { mCriteria=value; }
                                 }

        /// <summary>
        /// Records one match tagged with the file currently set in CurrentFile, so CurrentFile must
        /// be set before matches from that file are added.
        /// </summary>
        public void AddFoundItem(StdItem AItem)
        {
            FoundItem il = null;    
            Monitor.Enter(mFoundItems);
            try
            {
                il                  = new FoundItem();
                il.Filename         = mCurrentFile;
                il.IconIndex        = AItem.Icon;
                il.Name             = AItem.Name;
                il.FileID           = AItem.FileID;
                mFoundItems.Add(il);
            }
            finally
            {
                Monitor.Exit(mFoundItems);
            }
        }
        /// <summary>
        /// Acquires the lock on the result list and returns while still holding it, so the caller
        /// must call ReleaseFoundItems on the same thread once done reading, or AddFoundItem
        /// blocks.
        /// </summary>
        public List<FoundItem> GetFoundItems()
        {
            Monitor.Enter(mFoundItems);
            return mFoundItems;
        }

        /// <summary>
        /// Releases the lock taken by GetFoundItems; Monitor.Exit throws if this thread does not
        /// hold it.
        /// </summary>
        public void ReleaseFoundItems()
        {
            Monitor.Exit(mFoundItems);
        }
    }
}
