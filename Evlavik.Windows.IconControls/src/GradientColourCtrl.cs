/*
 * Fills the palette from a fixed table of packed ARGB values and draws each entry through
 * ColourBitmapUtilities as a vertical gradient swatch.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Evlavik.Windows.IconControls {
    /// <summary>
    /// A palette of gradients, each running from a light tint down to its colour.
    /// </summary>
    public class GradientColourCtrl : ColourPalette<ColourData> {
        // The program's standard colours (StdColours.StdColourValues in TreNotes), as ARGB values.
        private static readonly int[] StandardColourValues = { unchecked( (int)0xff000000 ) ,
            unchecked( (int)0xff0000ff ) , unchecked( (int)0xff000080 ) , unchecked( (int)0xff0080ff ) ,
            unchecked( (int)0xff000040 ) , unchecked( (int)0xffff0000 ) , unchecked( (int)0xff800000 ) ,
            unchecked( (int)0xffff00ff ) , unchecked( (int)0xffffaaff ) , unchecked( (int)0xff8080c0 ) ,
            unchecked( (int)0xff400040 ) , unchecked( (int)0xff80ffff ) , unchecked( (int)0xffff8000 ) ,
            unchecked( (int)0xff804000 ) , unchecked( (int)0xff00ff00 ) , unchecked( (int)0xff008000 ) ,
            unchecked( (int)0xff408080 ) , unchecked( (int)0xff808000 ) , unchecked( (int)0xfff0f000 ) ,
            unchecked( (int)0xffb9c6f0 ) , unchecked( (int)0xff8080ff ) , unchecked( (int)0xffff80c0 ) ,
            unchecked( (int)0xffffcc66 ) , unchecked( (int)0xff666699 ) , unchecked( (int)0xffb4e2ff ) ,
            unchecked( (int)0xff66cc33 ) , unchecked( (int)0xffb2ffb2 ) , unchecked( (int)0xffccccff ) ,
            unchecked( (int)0xff8e33b4 ) , unchecked( (int)0xff8e6081 ) , unchecked( (int)0xffb4349e ) ,
            unchecked( (int)0xffd48200 ) , unchecked( (int)0xff7eca7e ) , unchecked( (int)0xff646464 ) ,
            unchecked( (int)0xfffa4676 ) , unchecked( (int)0xff004000 ) };

        /// <summary>
        /// Appends after any entries already in the palette, so calling it twice lists each colour
        /// twice; each Add refits the palette height.
        /// </summary>
        public void AddStandardColours() {
            foreach( int value in StandardColourValues ) {
                Color colour = Color.FromArgb( value );
                // The gradient runs from ControlPaint.LightLight of the colour to the colour
                // itself, inside the same DarkGray border that plain swatches use.
                Colours.Add( new ColourData( ControlPaint.LightLight( colour ) , colour , Color.DarkGray ) );
            }
        }

        protected override Bitmap CreateBitmap( ColourData colour ) {
            return ColourBitmapUtilities.CreateGradientColourBitmap( colour );
        }
    }
}
