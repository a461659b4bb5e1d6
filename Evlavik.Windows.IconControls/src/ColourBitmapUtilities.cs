using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Evlavik.Windows.IconControls {
    /// <summary>
    /// Swatches the size of a system small icon: a one pixel border with the colour filled inside
    /// it. The caller owns the bitmap and must dispose it.
    /// </summary>
    public static class ColourBitmapUtilities {
        public static Bitmap CreateColourBitmap( Color colour ) {
            using( SolidBrush fill = new SolidBrush( colour ) ) {
                return CreateSwatch( fill , Color.DarkGray );
            }
        }

        public static Bitmap CreateGradientColourBitmap( ColourData colourData ) {
            Rectangle bounds = new Rectangle( Point.Empty , SystemInformation.SmallIconSize );
            using( LinearGradientBrush fill = new LinearGradientBrush( bounds , colourData.StartColour ,
                colourData.EndColour , LinearGradientMode.Vertical ) ) {
                return CreateSwatch( fill , colourData.BorderColour );
            }
        }

        private static Bitmap CreateSwatch( Brush fill , Color border ) {
            Bitmap swatch = new Bitmap( SystemInformation.SmallIconSize.Width ,
                SystemInformation.SmallIconSize.Height , PixelFormat.Format24bppRgb );
            using( Graphics g = Graphics.FromImage( swatch ) )
            using( Pen borderPen = new Pen( border ) ) {
                // A colour that is not opaque, such as Color.Empty for no colour, shows over white.
                g.Clear( Color.White );
                g.DrawRectangle( borderPen , 0 , 0 , swatch.Width - 1 , swatch.Height - 1 );
                g.FillRectangle( fill , 1 , 1 , swatch.Width - 2 , swatch.Height - 2 );
            }
            return swatch;
        }
    }
}
