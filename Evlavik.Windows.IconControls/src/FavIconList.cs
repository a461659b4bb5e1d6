/*
 * Places every icon in a grid of equal cells whose column count follows the control's width, and
 * moves the icons after the favourites down to start a fresh row. CellBounds gives each icon's
 * cell in content coordinates; OnPaint shifts the drawing by the scroll position and OnMouseDown
 * shifts the mouse back the other way, so both go through the same cells. UpdateLayout sets the
 * scroll range to the bottom of the last cell and runs whenever the icons, the image size, the
 * favourite count or the width change. Icons are drawn from the caller's images, which this
 * control does not dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evlavik.Windows.IconControls {
    /// <summary>
    /// A scrollable grid of icons drawn at ImageSize. The first FavouriteEndIndex icons are the
    /// favourites: the rest start on a new row below a divider line. A click selects the icon under
    /// the mouse, or nothing (-1) off the icons, and raises IconSelected; setting SelectedIndex in
    /// code selects and scrolls to the icon without raising it.
    /// </summary>
    public class FavIconList : UserControl {
        /// <summary>
        /// Space around each image inside its cell; the selection highlight shows in it.
        /// </summary>
        private const int Pad = 3;
        /// <summary>
        /// Extra space above the icons that follow the favourites; the divider line is drawn
        /// halfway down it.
        /// </summary>
        private const int DividerGap = 8;
        private FavIconItemCollection mItems;
        private Size mImageSize = new Size( 16 , 16 );
        private int mSelectedIndex = -1;
        /// <summary>
        /// 0 means no favourites, which gives a plain grid with no divider.
        /// </summary>
        private int mFavouriteEndIndex;

        [System.ComponentModel.Category( "Behavior" )]
        [System.ComponentModel.Description( "Event raised when the user clicks an icon." )]
        public event EventHandler IconSelected;

        public FavIconList() {
            mItems = new FavIconItemCollection( this );
            DoubleBuffered = true;
            BackColor = SystemColors.Window;
        }

        public FavIconItemCollection Items {
            get {
                return mItems;
            }
        }

        public Size ImageSize {
            get {
                return mImageSize;
            }
            set {
                mImageSize = value;
                UpdateLayout();
            }
        }

        public int FavouriteEndIndex {
            get {
                return mFavouriteEndIndex;
            }
            set {
                mFavouriteEndIndex = value;
                UpdateLayout();
            }
        }

        public int SelectedIndex {
            get {
                return mSelectedIndex;
            }
            set {
                mSelectedIndex = value;
                Invalidate();
                // Scrolls after the repaint is requested, so the new selection is shown where the
                // view ends up.
                EnsureVisible( value );
            }
        }

        /// <summary>
        /// Scrolls the least needed to show the icon; -1 is ignored.
        /// </summary>
        public void EnsureVisible( int index ) {
            if( index < 0 || index >= mItems.Count ) {
                return;
            }
            Rectangle cell = CellBounds( index );
            // AutoScrollPosition reads back as negative offsets, so this is how far the content is
            // scrolled. With a 100 pixel high view scrolled to 40, a cell at 30 to 52 scrolls to
            // 30; unscrolled, a cell at 110 to 132 scrolls to 32.
            int top = -AutoScrollPosition.Y;
            if( cell.Top < top ) {
                AutoScrollPosition = new Point( 0 , cell.Top );
            } else if( cell.Bottom > top + ClientSize.Height ) {
                AutoScrollPosition = new Point( 0 , cell.Bottom - ClientSize.Height );
            }
        }

        private Size CellSize {
            get {
                return new Size( mImageSize.Width + 2 * Pad , mImageSize.Height + 2 * Pad );
            }
        }

        // Room for the vertical scroll bar is always kept, so the columns stay put when it shows.
        private int Columns {
            get {
                // With 22 pixel cells, Width 200 and a 17 pixel scroll bar: 183 / 22 = 8 columns.
                return Math.Max( 1 , ( Width - SystemInformation.VerticalScrollBarWidth ) / CellSize.Width );
            }
        }

        private bool HasDivider {
            get {
                // A divider is drawn only when there are favourites and other icons after them.
                return mFavouriteEndIndex > 0 && mFavouriteEndIndex < mItems.Count;
            }
        }

        private int FavouriteRows {
            get {
                return ( mFavouriteEndIndex + Columns - 1 ) / Columns;
            }
        }

        /// <summary>
        /// The icon's cell in the scrolled content, before the scroll offset.
        /// </summary>
        private Rectangle CellBounds( int index ) {
            int row = index / Columns;
            int column = index % Columns;
            int y = 0;
            if( HasDivider && index >= mFavouriteEndIndex ) {
                // With 5 favourites in 8 columns: index 5 goes to row 1, column 0, 8 pixels lower,
                // so its top is 8 + 22 = 30, where without favourites it would sit in row 0,
                // column 5.
                row = FavouriteRows + ( index - mFavouriteEndIndex ) / Columns;
                column = ( index - mFavouriteEndIndex ) % Columns;
                y = DividerGap;
            }
            return new Rectangle( new Point( column * CellSize.Width , y + row * CellSize.Height ) , CellSize );
        }

        internal void UpdateLayout() {
            // The last icon has the lowest cell, so its bottom is the content height; a width of 0
            // keeps a horizontal scroll bar from showing.
            AutoScrollMinSize = new Size( 0 , mItems.Count == 0 ? 0 : CellBounds( mItems.Count - 1 ).Bottom );
            Invalidate();
        }

        protected override void OnResize( EventArgs e ) {
            base.OnResize( e );
            UpdateLayout();
        }

        protected override void OnPaint( PaintEventArgs e ) {
            base.OnPaint( e );
            // Cells are worked out in content coordinates, so the drawing is moved up by the
            // scroll offset.
            e.Graphics.TranslateTransform( AutoScrollPosition.X , AutoScrollPosition.Y );
            for( int i = 0 ; i < mItems.Count ; i++ ) {
                Rectangle cell = CellBounds( i );
                if( i == mSelectedIndex ) {
                    e.Graphics.FillRectangle( SystemBrushes.Highlight , cell );
                }
                e.Graphics.DrawImage( mItems[i].Image , cell.X + Pad , cell.Y + Pad , mImageSize.Width , mImageSize.Height );
            }
            if( HasDivider ) {
                // With one favourite row of 22 pixels the line is at 22 + 4 = 26, between the
                // favourites ending at 22 and the next row starting at 30.
                int y = FavouriteRows * CellSize.Height + DividerGap / 2;
                e.Graphics.DrawLine( SystemPens.ControlDark , 0 , y , Columns * CellSize.Width , y );
            }
        }

        protected override void OnMouseDown( MouseEventArgs e ) {
            base.OnMouseDown( e );
            if( e.Button != MouseButtons.Left ) {
                return;
            }
            // Turns the mouse point into content coordinates, the opposite of the shift in
            // OnPaint.
            Point location = new Point( e.X - AutoScrollPosition.X , e.Y - AutoScrollPosition.Y );
            int index = -1;
            for( int i = 0 ; index == -1 && i < mItems.Count ; i++ ) {
                if( CellBounds( i ).Contains( location ) ) {
                    index = i;
                }
            }
            // The field is set directly, not through SelectedIndex, so a click does not scroll the
            // view; IconSelected is raised even when the click is off every icon and the selection
            // is -1.
            mSelectedIndex = index;
            Invalidate();
            if( IconSelected != null ) {
                IconSelected( this , EventArgs.Empty );
            }
        }
    }
}
