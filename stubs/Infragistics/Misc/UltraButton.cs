// Stand-in for the Infragistics controls: Infragistics.Win.Misc.UltraButton and
// UltraDropDownButton, buttons that show the image of their Appearance; the drop-down button opens
// its popup container below itself.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>The values are free; the program also casts 1 to this type.</summary>
    public enum SplitButtonDisplayStyle { DropDownButtonOnRight = 0, DropDownButtonOnly = 1 }

    public class UltraButton : Button
    {
        Appearance mAppearance;

        public UltraButton()
        {
            Appearance = new Appearance();
        }

        /// <summary>Image, ImageHAlign and ImageVAlign are shown; a later change of Image too.</summary>
        public Appearance Appearance
        {
            get { return mAppearance; }
            set
            {
                if (mAppearance != null)
                    mAppearance.Changed -= OnAppearanceChanged;
                mAppearance = value;
                mAppearance.Changed += OnAppearanceChanged;
                OnAppearanceChanged(this, EventArgs.Empty);
            }
        }

        void OnAppearanceChanged(object sender, EventArgs e)
        {
            Image = mAppearance.GetImage(null);
            // ContentAlignment is a grid of flags: the column (left 1, centre 2, right 4) times the
            // row (top 1, middle 16, bottom 256).
            int column = mAppearance.ImageHAlign == HAlign.Left ? 1 : mAppearance.ImageHAlign == HAlign.Right ? 4 : 2;
            int row = mAppearance.ImageVAlign == VAlign.Top ? 1 : mAppearance.ImageVAlign == VAlign.Bottom ? 256 : 16;
            ImageAlign = (ContentAlignment)(column * row);
        }
    }

    public class UltraDropDownButton : UltraButton
    {
        /// <summary>The container opened on a click; PopupItemProvider is used when this is unset.</summary>
        public UltraPopupControlContainer PopupItem { get; set; }
        public UltraPopupControlContainer PopupItemProvider { get; set; }
        public string PopupItemKey { get; set; }
        public SplitButtonDisplayStyle Style { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public Size ImageSize { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            UltraPopupControlContainer popup = PopupItem ?? PopupItemProvider;
            if (popup != null)
                popup.Show(this);
        }

        /// <summary>Adds the drop-down arrow at the right.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = Width - 12, y = Height / 2 - 2;
            e.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText,
                new Point[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
        }
    }
}
