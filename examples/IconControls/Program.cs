/*
 * Builds one form with four controls: a ColourComboBox, a ColourCombo holding six colours under a
 * NoColour top button, a GradientColourCombo, and a FavIconList of five system icons. It then runs
 * the form as the message loop. Each selection event goes to a lambda that captures its control
 * and, when the event fires, prints that control's current selection property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evlavik.Windows.IconControls;
using Evlavik.Windows.IconControls.Colour_Controls;

// A window with the library's three colour combos and its icon grid; each pick is printed.
static class Program
{
    /// <summary>
    /// Windows Forms needs a single-threaded apartment on the UI thread, which STAThread gives
    /// Main.
    /// </summary>
    [STAThread]
    static void Main()
    {
        Form form = new Form();
        form.Text = "Icon controls";
        form.ClientSize = new Size(320, 300);

        ColourComboBox colourBox = new ColourComboBox();
        colourBox.Location = new Point(10, 10);
        colourBox.ColourSelected += (s, e) => Console.WriteLine("ColourComboBox: {0}", colourBox.Colour);

        ColourCombo colourCombo = new ColourCombo();
        colourCombo.Location = new Point(155, 10);
        colourCombo.TopButton = TopButtonTypes.NoColour;
        foreach (Color colour in new[] { Color.Red, Color.Orange, Color.Yellow, Color.Green, Color.Blue, Color.Purple })
            colourCombo.Colours.Add(new SingleColourData(colour));
        colourCombo.ColourSelected += (s, e) => Console.WriteLine("ColourCombo: {0}", colourCombo.SelectedColour);

        GradientColourCombo gradientCombo = new GradientColourCombo();
        gradientCombo.Location = new Point(10, 50);
        gradientCombo.ColourSelected += (s, e) => Console.WriteLine("GradientColourCombo: index {0}", gradientCombo.SelectedIndex);

        // The first two icons are the favourites, above the divider; each carries an id.
        FavIconList iconList = new FavIconList();
        iconList.ImageSize = new Size(24, 24);
        iconList.Location = new Point(10, 90);
        iconList.Size = new Size(300, 200);
        Icon[] icons = { SystemIcons.Information, SystemIcons.Warning, SystemIcons.Error, SystemIcons.Question, SystemIcons.Application };
        // The second argument is 100 + i, so Information gets 100 and Application gets 104.
        for (int i = 0; i < icons.Length; i++)
            iconList.Items.Add(new FavIconItem(icons[i].ToBitmap(), 100 + i));
        iconList.FavouriteEndIndex = 2;
        // When SelectedIndex is -1 the id is printed as -1 instead of indexing Items with -1.
        iconList.IconSelected += (s, e) => Console.WriteLine("FavIconList: index {0}, id {1}", iconList.SelectedIndex,
            iconList.SelectedIndex == -1 ? -1 : iconList.Items[iconList.SelectedIndex].ExtraData);

        form.Controls.AddRange(new Control[] { colourBox, colourCombo, gradientCombo, iconList });
        // Application.Run shows the form and returns when it is closed, which ends Main.
        Application.Run(form);
    }
}
