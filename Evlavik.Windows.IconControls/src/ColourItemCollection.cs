using System;
using System.Collections.Generic;

namespace Evlavik.Windows.IconControls {
    /// <summary>
    /// The entries of a palette, in display order; the palette is told of each change so it can
    /// lay itself out again.
    /// </summary>
    public class ColourItemCollection<T> {
        private List<T> mItems = new List<T>();
        private Action mChanged;

        internal ColourItemCollection( Action changed ) {
            mChanged = changed;
        }

        public int Count {
            get {
                return mItems.Count;
            }
        }

        public T this[int index] {
            get {
                return mItems[index];
            }
        }

        public void Add( T item ) {
            mItems.Add( item );
            mChanged();
        }
    }
}
