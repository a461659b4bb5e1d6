/*
 * Collects search matches into a list that a worker thread fills and another thread reads, with
 * every access guarded by a Monitor lock on the list itself. FileFind holds the search settings
 * and the file being scanned, and turns each matched StdItem into a FoundItem tagged with that
 * file. CurrentFile must be set before that file's matches are added.
 */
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
    /// A result list filled on a search's worker thread and read on the UI thread, guarded by
    /// locking on the list itself.
    /// </summary>
    internal class FoundList<T>
    {
        private List<T>  mFoundItems;

        public FoundList()
        {
            mFoundItems = new List<T>();
        }

        public void AddFoundItem(T AItem)
        {
            Monitor.Enter(mFoundItems);
            try
            {
                mFoundItems.Add(AItem);
            }
            finally
            {
                Monitor.Exit(mFoundItems);
            }
        }
        /// <summary>
        /// Enters the monitor and returns the live list with the lock still held, so the caller
        /// must call ReleaseFoundItems on the same thread afterwards; until then AddFoundItem on
        /// other threads blocks.
        /// </summary>
        public List<T> GetFoundItems()
        {
            Monitor.Enter(mFoundItems);
            return mFoundItems;
        }

        public void ReleaseFoundItems()
        {
            Monitor.Exit(mFoundItems);
        }
    }

    /// <summary>
    /// Search settings plus a result list of the matches in files.
    /// </summary>
    internal class FileFind : FoundList<FoundItem>
    {
        private string      mFolder;
        private bool        mRecursive;

        private string        mCurrentFile;
        private ItemFind      mCriteria;

        public string Folder{ get { return mFolder; }  set { mFolder = value; }}
        public bool Recursive { get { return mRecursive; } set { mRecursive=value;} }
        public string CurrentFile { get { return mCurrentFile; } set { mCurrentFile=value; } }
        
        public ItemFind Criteria { get { return mCriteria; } 
                                   set { mCriteria=value; }
                                 }

        /// <summary>
        /// Copies name, icon and file ID from the match, records CurrentFile as its file, and adds
        /// the copy under the list lock.
        /// </summary>
        public void AddFoundItem(StdItem AItem)
        {
            FoundItem Found        = new FoundItem();
            Found.Filename         = mCurrentFile;
            Found.IconIndex        = AItem.Icon;
            Found.Name             = AItem.Name;
            Found.FileID           = AItem.FileID;
            AddFoundItem(Found);
        }
    }
}
