/*
 * Wraps a gradient colour list in a drop-down button. The designer links the button to the popup
 * container through the list's key, and the list stays hidden until it is dropped down. Properties
 * forward to the list, and the constructor fills it with standard colours. When the list reports a
 * selection, the button's gradient swatch is rebuilt from the selected entry, the popup closes and
 * ColourSelected is raised.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win.Misc;

namespace Evlavik.Windows.IconControls {
    public partial class GradientColourCombo : UserControl {
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Event raised when a colour is selected.")]
        public event EventHandler ColourSelected;
        public ColourItemCollection<ColourData> Colours {
            get {
                return ColourList.Colours;
            }
        }
        /// <summary>
        /// Forwards to the list. This setter does not redraw the swatch itself; that happens only
        /// in ColourList_ColourSelected.
        /// </summary>
        public int SelectedIndex {
            get {
                return ColourList.SelectedIndex;
            }
            set {
                ColourList.SelectedIndex = value;
            }
        }
        public TopButtonTypes TopButton {
            get {
                return ColourList.TopButton;
            }
            set {
                ColourList.TopButton = value;
            }
        }

        public GradientColourCombo() {
            InitializeComponent();

            ColourList.AddStandardColours();
        }

        /// <summary>
        /// An index of -1 gets a white-to-white entry with a dark gray third colour instead of a
        /// list lookup. Any other index is read straight from Colours, so it must be a valid
        /// position there.
        /// </summary>
        protected Bitmap CreateColourBitmap( int index ) {
            ColourData colourData;
            if( index == -1 ) {
                colourData = new ColourData( Color.White , Color.White , Color.DarkGray );
            } else {
                colourData = ColourList.Colours[index];
            }
            return ColourBitmapUtilities.CreateGradientColourBitmap( colourData );
        }

        /// <summary>
        /// Calls the list's AddStandardColours again; the constructor has already done so once.
        /// </summary>
        public void AddStandardColours() {
            ColourList.AddStandardColours();
        }

        /// <summary>
        /// Raises ColourSelected with this control as sender. With no subscribers nothing happens,
        /// and derived classes may override it.
        /// </summary>
        protected virtual void OnColourSelected( EventArgs e ) {
            if( ColourSelected != null ) {
                ColourSelected( this , e );
            }
        }

        private void ColourList_ColourSelected( object sender , EventArgs e ) {
            // The swatch is replaced and the popup closed before the event is raised, so handlers
            // see the new image on a closed button.
            // The swatch it replaces is disposed.
            Image oldImage = DropDownBtn.Appearance.Image as Image;
            DropDownBtn.Appearance.Image = CreateColourBitmap( ColourList.SelectedIndex );
            if( oldImage != null ) {
                oldImage.Dispose();
            }
            PopupContainer.Close();

            OnColourSelected( new EventArgs() );
        }
    }
}
