/*
 * Hosts a palette inside a popup attached to a drop-down button and exposes the palette's
 * selection state as its own properties. When the palette reports a pick, the button shows a
 * bitmap of that colour and this control raises its own event. The constructor must run
 * InitializeComponent first, since every property reads the palette it creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win;

namespace Evlavik.Windows.IconControls
{
	/// <summary>
	/// Drop-down button whose popup is a ColourCtrl palette; selection properties pass straight
	/// through to it.
	/// </summary>
	public class ColourCombo : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.Misc.UltraDropDownButton DropDownBtn;
		private Infragistics.Win.Misc.UltraPopupControlContainer PopupContainer;
		private ColourCtrl ColourList;

		protected override void Dispose( bool disposing )
		{
			// The popup container was created with components, so it is disposed here too.
			if (disposing)
				if( components != null )
					components.Dispose();

			base.Dispose( disposing );
		}

		/// <summary>
		/// The button finds its popup through PopupItemKey and PopupItemProvider; the palette is
		/// added hidden so it appears only inside the popup.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.DropDownBtn = new Infragistics.Win.Misc.UltraDropDownButton();
			this.PopupContainer = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
			this.ColourList = new Evlavik.Windows.IconControls.ColourCtrl();
			this.SuspendLayout();

			appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.DropDownBtn.Appearance = appearance1;
			this.DropDownBtn.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)20;
			this.DropDownBtn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DropDownBtn.Location = new System.Drawing.Point(0, 0);
			this.DropDownBtn.Name = "DropDownBtn";
			this.DropDownBtn.PopupItemKey = "ColourList";
			this.DropDownBtn.PopupItemProvider = this.PopupContainer;
			this.DropDownBtn.Size = new System.Drawing.Size(155, 29);
			this.DropDownBtn.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
			this.DropDownBtn.TabIndex = 1;
			this.DropDownBtn.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;

			this.PopupContainer.PopupControl = this.ColourList;

			this.ColourList.Location = new System.Drawing.Point(98, -79);
			this.ColourList.Name = "ColourList";
			this.ColourList.SelectedColour = System.Drawing.Color.Empty;
			this.ColourList.Size = new System.Drawing.Size(105, 105);
			this.ColourList.TabIndex = 2;
			this.ColourList.Text = "colourCtrl1";
			this.ColourList.Visible = false;

			this.ColourList.ColourSelected += new System.EventHandler(this.ColourList_ColourSelected);

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ColourList);
			this.Controls.Add(this.DropDownBtn);
			this.Name = "ColourCombo";
			this.Size = new System.Drawing.Size(155, 29);
			this.ResumeLayout(false);
		}

		protected System.Drawing.Bitmap CreateColourBitmap(Color Colour)
		{
			return ColourBitmapUtilities.CreateColourBitmap(Colour);
		}

		public ColourCombo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		[Category("Behavior")]
		[Description("Event raised when a colour is selected.")]
		public event EventHandler ColourSelected;

		public ColourItemCollection<SingleColourData> Colours
		{
			get { return this.ColourList.Colours; }
		}
		/// <summary>
		/// No copy is kept here; each get and set goes to the palette.
		/// </summary>
		public int SelectedIndex
		{
			set { this.ColourList.SelectedIndex = value; }
			get { return this.ColourList.SelectedIndex; }
		}
		public Color SelectedColour
		{
			set { this.ColourList.SelectedColour = value; }
			get { return this.ColourList.SelectedColour; }
		}

		public TopButtonTypes TopButton
		{
			set { this.ColourList.TopButton = value; }
			get { return this.ColourList.TopButton; }
		}

		protected virtual void OnColourSelected(EventArgs e)
		{
			// With no subscribers the event field is null, so raise only when set.
			if ( ColourSelected != null ) ColourSelected(this, e);
		}

		/// <summary>
		/// Runs when the palette reports a pick. The button image is set and the popup closed
		/// before the host is told, so handlers see the new colour already shown.
		/// </summary>
		private void ColourList_ColourSelected(object sender, EventArgs e)
		{
			// This replaces the image on the appearance object assigned in InitializeComponent.
			this.DropDownBtn.Appearance.Image = CreateColourBitmap(this.ColourList.SelectedColour);
			this.PopupContainer.Close();
			OnColourSelected(new EventArgs());
		}
	}
}
