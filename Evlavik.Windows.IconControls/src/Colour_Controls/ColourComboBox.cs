/*
 * Wraps a colour picker in a drop-down button. The designer builds the button, the popup container
 * and the panel; the constructor then creates the colour box in code, docks it in the panel and
 * chains panel to container to button. The button face shows a bitmap of the current colour,
 * redrawn whenever the colour is set or picked. Picking a colour in the popup closes it and raises
 * ColourSelected.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win;
using System.Drawing;

namespace Evlavik.Windows.IconControls.Colour_Controls {
    public partial class ColourComboBox : UserControl {
        [System.ComponentModel.Category( "Behavior" )]
        [System.ComponentModel.Description( "Event raised when a colour is selected." )]
        public event EventHandler ColourSelected;
        /// <summary>
        /// Forwards to the colour box, which the constructor creates after InitializeComponent, so
        /// this and the other properties work only once construction has finished.
        /// </summary>
        [System.ComponentModel.Category( "Appearance" )]
        [System.ComponentModel.Description( "Display style" )]
        [System.ComponentModel.DefaultValue( CustomColorBoxDisplayStyle.SmallTextWithBracket )]
        public CustomColorBoxDisplayStyle DisplayStyle {
            get {
                return ColourBox.DisplayStyle;
            }
            set {
                ColourBox.DisplayStyle = value;
            }
        }
        [System.ComponentModel.Description( "Auto colour display" )]
        [System.ComponentModel.Category( "Appearance" )]
        [System.ComponentModel.DefaultValue( true )]
        public bool ShowAutomaticColour {
            get {
                return ColourBox.ShowAutomaticColor;
            }
            set {
                // The panel is resized after the change because, as in the constructor, it is
                // sized from the box's own size plus three border widths each way.
                ColourBox.ShowAutomaticColor = value;

                // resize the colour control appropriately
                ColourCtrlPanel.Size = new Size( ( ColourBox.Size.Width ) +
                    ( SystemInformation.BorderSize.Width * 3 ) , ( ColourBox.Size.Height ) +
                    ( SystemInformation.BorderSize.Height * 3 ) );
            }
        }
        [System.ComponentModel.Category( "Appearance" )]
        [System.ComponentModel.Description( "Selected colour" )]
        public Color Colour {
            get {
                return ColourBox.Color;
            }
            set {
                // Besides storing the colour, this redraws the button's swatch from the colour the
                // box then reports.
                ColourBox.Color = value;
                DropDownBtn.Appearance.Image = ColourBitmapUtilities.CreateColourBitmap( ColourBox.Color );
            }
        }

        public ColourComboBox() {
            InitializeComponent();

            // initialise colour control
            ColourBox = new CustomColorBox();
            ColourBox.DisplayStyle = CustomColorBoxDisplayStyle.SmallTextWithBracket;
            ColourBox.Dock = DockStyle.Fill;
            ColourBox.ColorChanged += new EventHandler( ColourBox_ColorChanged );
            // With a 1 by 1 border size and a 200 by 100 box, the panel becomes 203 by 103. The
            // box is measured before it joins the panel, and Fill docking then stretches it over
            // the panel's client area.
            ColourCtrlPanel.Size = new Size( ( ColourBox.Size.Width ) +
                ( SystemInformation.BorderSize.Width * 3 ) , ( ColourBox.Size.Height ) +
                ( SystemInformation.BorderSize.Height * 3 ) );
            ColourCtrlPanel.ClientArea.Controls.Add( ColourBox );

            // attach container to button
            PopupContainer.PopupControl = ColourCtrlPanel;
            // The panel becomes the popup content and the container becomes the button's
            // drop-down, so pressing the button shows the colour box.
            DropDownBtn.PopupItem = PopupContainer;

            // set initial button appearance
            DropDownBtn.Appearance.Image = ColourBitmapUtilities.CreateColourBitmap( ColourBox.Color );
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

        /// <summary>
        /// Runs when the box's colour changes. It redraws the swatch, closes the popup and only
        /// then raises ColourSelected, so handlers see the updated, closed button.
        /// </summary>
        private void ColourBox_ColorChanged( object sender , EventArgs e ) {
            DropDownBtn.Appearance.Image = ColourBitmapUtilities.CreateColourBitmap( ColourBox.Color );
            PopupContainer.Close();
            OnColourSelected( new EventArgs() );
        }
    }
}
