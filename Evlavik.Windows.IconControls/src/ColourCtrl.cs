using System.Drawing;

namespace Evlavik.Windows.IconControls {
    /// <summary>
    /// A palette of plain colours; SelectedColour is Color.Empty while nothing is selected.
    /// </summary>
    public class ColourCtrl : ColourPalette<SingleColourData> {
        /// <summary>
        /// Setting selects the first entry of the same ARGB value, or nothing if there is none
        /// (as for Color.Empty).
        /// </summary>
        public Color SelectedColour {
            get {
                return SelectedIndex == -1 ? Color.Empty : Colours[SelectedIndex].Colour;
            }
            set {
                int index = -1;
                for( int i = 0 ; index == -1 && i < Colours.Count ; i++ ) {
                    if( Colours[i].Colour.ToArgb() == value.ToArgb() ) {
                        index = i;
                    }
                }
                SelectedIndex = index;
            }
        }

        protected override Bitmap CreateBitmap( SingleColourData colour ) {
            return ColourBitmapUtilities.CreateColourBitmap( colour.Colour );
        }
    }
}
