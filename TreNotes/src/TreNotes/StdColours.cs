/*
 * Supplies the fixed palette users can pick item colours from, both as ARGB values and as swatch
 * bitmaps for a picker. PreloadColours must run before StandardColours is read. It builds one
 * swatch for each palette entry, ordered by sorted value but tagged with that entry's index in
 * StdColourValues, the same index GetColourIndex returns. The static helpers map between the item
 * default colour and the window text colour shown for it on screen.
 */
using System;
using System.Collections.Generic;

using Evlavik.Windows.IconControls;
using System.Drawing;
using System.Security.Permissions;
using System.Security;
using System.Windows.Forms;

namespace TreNotes
{
    class StdColours
    {
        private List<FavIconItem> mStdColours;

        public static int ColourAny = -16777215; // There is not enough room for trans in compact
        /// <summary>
        /// Equals the first palette entry, so that entry stands for the auto colour and
        /// GetColourIndex(ColourAuto) returns 0.
        /// </summary>
        public static int ColourAuto = unchecked((int)0xff000000); // colour unchecked
        public static int[] StdColourValues ={ unchecked((int)0xff000000),
                                               unchecked((int)0xff0000ff),
                                               unchecked((int)0xff000080),
                                               unchecked((int)0xff0080ff),
                                               unchecked((int)0xff000040),
                                               unchecked((int)0xffff0000),
                                               unchecked((int)0xff800000),
                                               unchecked((int)0xffff00ff),
                                               unchecked((int)0xffffaaff),
                                               unchecked((int)0xff8080c0),
                                               unchecked((int)0xff400040),
                                               unchecked((int)0xff80ffff),
                                               unchecked((int)0xffff8000),
                                               unchecked((int)0xff804000),
                                               unchecked((int)0xff00ff00),
                                               unchecked((int)0xff008000),
                                               unchecked((int)0xff408080),
                                               unchecked((int)0xff808000),
                                               unchecked((int)0xfff0f000),
                                               unchecked((int)0xffb9c6f0),
                                               unchecked((int)0xff8080ff),
                                               unchecked((int)0xffff80c0),
                                               unchecked((int)0xffffcc66),
                                               unchecked((int)0xff666699),
                                               unchecked((int)0xffb4e2ff),
                                               unchecked((int)0xff66cc33),
                                               unchecked((int)0xffb2ffb2),
                                               unchecked((int)0xffccccff),
                                               unchecked((int)0xff8e33b4),
                                               unchecked((int)0xff8e6081),
                                               unchecked((int)0xffb4349e),
                                               unchecked((int)0xffd48200),
                                               unchecked((int)0xff7eca7e),
                                               unchecked((int)0xff646464),
                                               unchecked((int)0xfffa4676),
                                               unchecked((int)0xff004000)
                                                };
        
        public StdColours()
        {
 
        }

        public List<FavIconItem> StandardColours
        {
            get
            {
                // Null until PreloadColours runs.
                return mStdColours;
            }
        }

        public void PreloadColours()
        {
            int[] SortedStdColourValues = null;
            System.Collections.IEnumerator SortedEnum = null;

            // A copy is sorted so StdColourValues keeps its original order, which the stored
            // indexes refer to.
            SortedStdColourValues = ( int[] ) StdColourValues.Clone();

            mStdColours = new List<FavIconItem>(StdColourValues.Length);

            // The colours need to be sorted so we can get a text colour for each entry
            System.Array.Sort(SortedStdColourValues);


            // The values sort as signed ints. Every entry has alpha 0xff, so all are negative and
            // the order follows the low 24 bits: 0xff000000 (-16777216) comes first.
            SortedEnum = SortedStdColourValues.GetEnumerator();
            while (SortedEnum.MoveNext())
                mStdColours.Add( new FavIconItem(CreateColourBitmap((int)SortedEnum.Current),
                    Array.IndexOf( StdColourValues, SortedEnum.Current)));
        }

        public Bitmap CreateColourBitmap(int ColourVal)
        {
            Bitmap TempBitmap = null;
            Graphics TempGraphics = null;
            SolidBrush TheBrush = null;
            StringFormat MidCentre = null;
            Rectangle OuterRect;
            Color CurColour;

            TempGraphics = null;
            TheBrush = null;
            MidCentre = null;

            // The auto colour is shown in the window text colour
            if (ColourVal == ColourAuto)
                CurColour = Color.FromKnownColor(KnownColor.WindowText);
            else
                CurColour = Color.FromArgb( ColourVal);

            try
            {
                // The library draws the swatch: small icon size, dark grey border, colour inside
                TempBitmap = ColourBitmapUtilities.CreateColourBitmap(CurColour);

                // The rectangle built below is the area inside the one-pixel border. For a
                // 16-pixel bitmap it goes from (0,0,15,15) to (1,1,13,13) after Inflate, then to
                // (1,1,14,14) after the widening.
                TempGraphics = Graphics.FromImage(TempBitmap);

                // the cell inside the border, where the auto colour's 'A' goes
                OuterRect = new Rectangle(0, 0, TempBitmap.Size.Width - 1, TempBitmap.Size.Height - 1);

                // Same size as outer, but inside the border
                OuterRect.Inflate(-1, -1);

                // Make this inner slightly greater in case we get antialising
                OuterRect.Width += 1;
                OuterRect.Height += 1;

                if (ColourVal == ColourAuto)
                {
                    // Write 'A' so user can see this is auto
                    Font MyFont = new Font("Tahoma", 8f);
                    MidCentre = new StringFormat();
                    MidCentre.Alignment = StringAlignment.Center;
                    MidCentre.LineAlignment = StringAlignment.Center;

                    // The 'A' is drawn in the window background colour so it stands out against
                    // the WindowText fill.
                    TheBrush = new SolidBrush(Color.FromKnownColor(KnownColor.Window));

                    TempGraphics.DrawString("A", MyFont, TheBrush, OuterRect,
                        MidCentre);
                    if (TheBrush != null) TheBrush.Dispose();
                    MyFont.Dispose();
                    MidCentre.Dispose();
                }
            }
            finally
            {
                if (TempGraphics != null) TempGraphics.Dispose();
            }

            // The caller owns the bitmap. If the library call throws, TempBitmap is never assigned
            // and the exception reaches the caller after the finally block runs.
            return TempBitmap;
        }

        static public Color AutoColour
        {
            get
            {
                return Color.FromKnownColor(KnownColor.WindowText);
            }
        }

        /// <summary>
        /// A linear scan that returns the position in the unsorted table, or -1 for a value that is
        /// not in the palette.
        /// </summary>
        static public int GetColourIndex(int iColourVal)
        {
            int iFindPos = 0;
            foreach (int iCurColour in StdColourValues)
            {
                if (iCurColour == iColourVal)
                    return iFindPos;

                iFindPos++;
            }

            return -1;
        }

        static public Color GetColourForDisplay(Color colour)
        {
            // The item default colour is shown as the window text colour. GetColourFromDisplay
            // reverses this, so DefaultColour comes back unchanged after a round trip through both
            // methods.
            if (colour == BasicItem.DefaultColour)
                return AutoColour;
            else
                return colour;
        }

        static public Color GetColourFromDisplay(Color colour)
        {
            if (colour == AutoColour)
                colour = BasicItem.DefaultColour;
            return colour;
        }
    }
}
