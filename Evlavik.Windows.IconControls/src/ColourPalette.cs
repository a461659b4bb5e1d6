/*
 * Works out the whole layout from the current Width and the system small icon size each time it is
 * needed, so nothing is cached and a change of width or system setting shows on the next paint.
 * Colours calls FitHeight after each Add, and so do resizing and a change of TopButton, so the
 * height always matches the entries. OnPaint and OnMouseDown both place swatches with
 * SwatchBounds, so a click lands on the swatch drawn there. A subclass supplies only CreateBitmap,
 * which turns one entry into its swatch image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evlavik.Windows.IconControls {
    /// <summary>
    /// A grid of colour swatches, optionally under a top button, shown in a combo's popup. A click
    /// on a swatch, or on the top button for no colour (index -1), selects it and raises
    /// ColourSelected. The control keeps its width and sets its height to fit the grid.
    /// </summary>
    public abstract class ColourPalette<T> : Control {
        /// <summary>
        /// Margin at the edges and the space between swatches, and between the top button and the
        /// grid.
        /// </summary>
        private const int Gap = 4;
        private ColourItemCollection<T> mColours;
        private int mSelectedIndex = -1;
        private TopButtonTypes mTopButton = TopButtonTypes.None;

        [System.ComponentModel.Category( "Behavior" )]
        [System.ComponentModel.Description( "Event raised when a colour is selected." )]
        public event EventHandler ColourSelected;

        protected ColourPalette() {
            // FitHeight is handed to the collection so that every Add refits the height.
            mColours = new ColourItemCollection<T>( FitHeight );
            DoubleBuffered = true;
            BackColor = SystemColors.Window;
        }

        public ColourItemCollection<T> Colours {
            get {
                return mColours;
            }
        }

        public int SelectedIndex {
            get {
                return mSelectedIndex;
            }
            set {
                // Only repaints: ColourSelected is not raised and the value is not checked, so an
                // index past the entries highlights no swatch.
                mSelectedIndex = value;
                Invalidate();
            }
        }

        public TopButtonTypes TopButton {
            get {
                return mTopButton;
            }
            set {
                mTopButton = value;
                FitHeight();
            }
        }

        /// <summary>The swatch of one entry; the caller disposes it.</summary>
        protected abstract Bitmap CreateBitmap( T colour );

        private Size SwatchSize {
            get {
                return SystemInformation.SmallIconSize;
            }
        }

        private int Columns {
            get {
                // With a 16 by 16 small icon size and Width 100: (100 - 4) / 20 = 4 columns. At
                // least one column, even when the control is narrower than one swatch.
                return Math.Max( 1 , ( Width - Gap ) / ( SwatchSize.Width + Gap ) );
            }
        }

        private Rectangle TopButtonBounds {
            get {
                // Spans the width inside the margins and is one swatch plus a gap tall; with 16
                // pixel swatches its bottom is at 24, so the grid starts at 28.
                return new Rectangle( Gap , Gap , Width - 2 * Gap , SwatchSize.Height + Gap );
            }
        }

        private int SwatchesTop {
            get {
                return mTopButton == TopButtonTypes.None ? Gap : TopButtonBounds.Bottom + Gap;
            }
        }

        private Rectangle SwatchBounds( int index ) {
            return new Rectangle( new Point( Gap + ( index % Columns ) * ( SwatchSize.Width + Gap ) ,
                SwatchesTop + ( index / Columns ) * ( SwatchSize.Height + Gap ) ) , SwatchSize );
        }

        private void FitHeight() {
            // Rounds up: 10 entries in 4 columns give 3 rows, and with no top button the height is
            // 4 + 3 * 20 = 64.
            int rows = ( mColours.Count + Columns - 1 ) / Columns;
            // Setting Height raises Resize, whose OnResize calls FitHeight again; that call sets
            // the same height, so the chain stops there.
            Height = SwatchesTop + rows * ( SwatchSize.Height + Gap );
            Invalidate();
        }

        protected override void OnResize( EventArgs e ) {
            base.OnResize( e );
            FitHeight();
        }

        protected override void OnPaint( PaintEventArgs e ) {
            base.OnPaint( e );
            if( mTopButton != TopButtonTypes.None ) {
                // The button looks pressed while nothing is selected.
                ControlPaint.DrawButton( e.Graphics , TopButtonBounds , mSelectedIndex == -1 ? ButtonState.Pushed : ButtonState.Normal );
                TextRenderer.DrawText( e.Graphics , "No colour" , Font , TopButtonBounds , SystemColors.ControlText );
            }
            for( int i = 0 ; i < mColours.Count ; i++ ) {
                Rectangle bounds = SwatchBounds( i );
                // A new bitmap is made for every swatch on every paint and disposed at once.
                using( Bitmap swatch = CreateBitmap( mColours[i] ) ) {
                    e.Graphics.DrawImage( swatch , bounds );
                }
                if( i == mSelectedIndex ) {
                    // The outline sits 2 pixels outside the swatch, inside the 4 pixel gap, so it
                    // covers no neighbouring swatch.
                    bounds.Inflate( 2 , 2 );
                    e.Graphics.DrawRectangle( SystemPens.Highlight , bounds.X , bounds.Y , bounds.Width - 1 , bounds.Height - 1 );
                }
            }
        }

        protected override void OnMouseDown( MouseEventArgs e ) {
            base.OnMouseDown( e );
            if( e.Button != MouseButtons.Left ) {
                return;
            }
            // The top button and the swatches do not overlap, so a click picks at most one of
            // them; a click in a gap picks nothing and raises no event.
            if( mTopButton != TopButtonTypes.None && TopButtonBounds.Contains( e.Location ) ) {
                Pick( -1 );
            }
            for( int i = 0 ; i < mColours.Count ; i++ ) {
                if( SwatchBounds( i ).Contains( e.Location ) ) {
                    Pick( i );
                }
            }
        }

        private void Pick( int index ) {
            // ColourSelected is raised even when the same entry is clicked again.
            SelectedIndex = index;
            if( ColourSelected != null ) {
                ColourSelected( this , EventArgs.Empty );
            }
        }
    }
}
