/*
 * Picks colours and icons in the custom colour and icon controls by calling their protected click
 * and mouse-down handlers through reflection, at points worked out from the controls' layout. Each
 * test then checks the value the control reports and the event it raised. SecondSwatch follows the
 * system's small icon size rather than a fixed pixel value.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Evlavik.Windows.IconControls;
using Evlavik.Windows.IconControls.Colour_Controls;
using Infragistics.Win;
using NUnit.Framework;

namespace TreNotes.Tests
{
    // The 001 colour combos and icon grid, picked through their own mouse handling.
    [TestFixture]
    public class IconControlsTests
    {
        /// <summary>
        /// A single left press at the given point, with no mouse up after it, so these tests pass
        /// only if the pick happens on mouse down.
        /// </summary>
        static void Click(Control control, Point at)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        // The palettes lay swatches of the small icon size 4 pixels apart; this is the second one.
        static Point SecondSwatch
        {
            // With 16-pixel small icons this is 4 + 16 + 4 + 2 = 26 across and 6 down, two pixels
            // inside the second swatch.
            get { return new Point(4 + SystemInformation.SmallIconSize.Width + 4 + 2, 4 + 2); }
        }

        [Test]
        public void ColourComboBoxPickRaisesColourSelected()
        {
            ColourComboBox combo = new ColourComboBox();
            Color picked = Color.Empty;
            // The handler reads Colour at the moment the event fires, so it records the value set
            // before the event was raised.
            combo.ColourSelected += (s, e) => picked = combo.Colour;

            // The colour box's Automatic row picks the window text colour.
            foreach (Control row in Field<CustomColorBox>(combo, "ColourBox").Controls)
                if (row.Text == "Automatic")
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(row, new object[] { EventArgs.Empty });

            // If no row's text is Automatic, nothing is clicked, picked stays Empty, and this
            // assert fails.
            Assert.AreEqual(SystemColors.WindowText, picked);
        }

        [Test]
        public void ColourComboPickRaisesColourSelected()
        {
            ColourCombo combo = new ColourCombo();
            // With two colours added, the second swatch is index 1, Blue.
            combo.Colours.Add(new SingleColourData(Color.Red));
            combo.Colours.Add(new SingleColourData(Color.Blue));
            Color picked = Color.Empty;
            combo.ColourSelected += (s, e) => picked = combo.SelectedColour;

            // The click goes to the private ColourList control inside the combo, not to the combo
            // itself.
            Click(Field<ColourCtrl>(combo, "ColourList"), SecondSwatch);

            Assert.AreEqual(Color.Blue, picked);
            Assert.AreEqual(1, combo.SelectedIndex);
        }

        [Test]
        public void GradientColourComboPickRaisesColourSelected()
        {
            GradientColourCombo combo = new GradientColourCombo();
            int picked = -1;
            combo.ColourSelected += (s, e) => picked = combo.SelectedIndex;

            // No colours are added, because the gradient combo already has a list. Its second
            // entry is checked below by its end colour.
            Click(Field<GradientColourCtrl>(combo, "ColourList"), SecondSwatch);

            Assert.AreEqual(1, picked);
            Assert.AreEqual(Color.FromArgb(unchecked((int)0xff0000ff)), combo.Colours[picked].EndColour);
        }

        [Test]
        public void FavIconListFindsAndSelectsIcons()
        {
            FavIconList list = new FavIconList();
            list.ImageSize = new Size(24, 24);
            list.Size = new Size(273, 240);
            // Ids 800 to 819 sit at indexes 0 to 19, so FindIcon(805) gives 5 and an id never
            // added gives -1.
            for (short id = 800; id < 820; id++)
                list.Items.Add(new FavIconItem(new Bitmap(24, 24), id));
            // FavouriteEndIndex splits the items into favourites and the rest, and the rest are
            // drawn below the divider gap.
            list.FavouriteEndIndex = 3;
            // -2 is neither a valid index nor -1, so an IconSelected event that never fired shows
            // up in the asserts.
            int selected = -2;
            list.IconSelected += (s, e) => selected = list.SelectedIndex;

            Assert.AreEqual(5, list.Items.FindIcon(805));
            Assert.AreEqual(-1, list.Items.FindIcon(42));

            // Cells are 30 pixels square; the favourites fill part of the first row, the rest
            // start a row lower below an 8 pixel divider gap.
            Click(list, new Point(45, 15));
            // The click at (45, 15) lands in the second 30-pixel cell of the first row, which
            // holds index 1.
            Assert.AreEqual(1, selected);
            // (75, 45) is in the third column of the row below the gap, which runs from 38 to 68
            // pixels down. The assert expects index 5 there, the icon with id 805.
            Click(list, new Point(75, 45));
            Assert.AreEqual(list.Items.FindIcon(805), selected);
            // ExtraData holds the id given to FavIconItem, which is what FindIcon searches by.
            Assert.AreEqual(805, list.Items[list.SelectedIndex].ExtraData);
        }
    }
}
