using System.Collections.Generic;
using System.Drawing;

namespace Evlavik.Windows.IconControls {
    /// <summary>
    /// One icon of a FavIconList: its image and the id the program knows it by.
    /// </summary>
    public class FavIconItem {
        public Image Image;
        public int ExtraData;

        public FavIconItem( Image image , int extraData ) {
            Image = image;
            ExtraData = extraData;
        }
    }

    /// <summary>
    /// The icons of a FavIconList, in display order; the list is told of each change so it can
    /// lay itself out again.
    /// </summary>
    public class FavIconItemCollection {
        private List<FavIconItem> mItems = new List<FavIconItem>();
        private FavIconList mOwner;

        internal FavIconItemCollection( FavIconList owner ) {
            mOwner = owner;
        }

        public int Count {
            get {
                return mItems.Count;
            }
        }

        public FavIconItem this[int index] {
            get {
                return mItems[index];
            }
        }

        public void Add( FavIconItem item ) {
            mItems.Add( item );
            mOwner.UpdateLayout();
        }

        public void AddRange( IEnumerable<FavIconItem> items ) {
            mItems.AddRange( items );
            mOwner.UpdateLayout();
        }

        public void Clear() {
            mItems.Clear();
            mOwner.UpdateLayout();
        }

        /// <summary>
        /// Returns the index of the first icon with this id, or -1.
        /// </summary>
        public int FindIcon( int extraData ) {
            return mItems.FindIndex( item => item.ExtraData == extraData );
        }
    }
}
