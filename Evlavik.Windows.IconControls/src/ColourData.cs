using System.Drawing;

namespace Evlavik.Windows.IconControls {
    /// <summary>
    /// One gradient entry of a GradientColourCtrl: drawn from the start colour at the top to the
    /// end colour at the bottom, inside a border of the border colour.
    /// </summary>
    public class ColourData {
        public Color StartColour;
        public Color EndColour;
        public Color BorderColour;

        public ColourData( Color startColour , Color endColour , Color borderColour ) {
            StartColour = startColour;
            EndColour = endColour;
            BorderColour = borderColour;
        }
    }

    /// <summary>
    /// One plain colour entry of a ColourCtrl.
    /// </summary>
    public class SingleColourData {
        public Color Colour;

        public SingleColourData( Color colour ) {
            Colour = colour;
        }
    }

    /// <summary>
    /// The button shown above a palette: none, or one that picks no colour (SelectedIndex -1).
    /// </summary>
    public enum TopButtonTypes {
        None ,
        NoColour
    }
}
