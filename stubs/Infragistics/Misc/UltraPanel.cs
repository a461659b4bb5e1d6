// Stand-in for the Infragistics controls: Infragistics.Win.Misc.UltraPanel, a panel whose client
// area is the panel itself.
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraPanel : Panel
    {
        Appearance mAppearance = new Appearance();
        UIElementBorderStyle mBorderStyle;

        /// <summary>The container of the panel's children.</summary>
        public Control ClientArea
        {
            get { return this; }
        }

        /// <summary>Only BackColor is shown.</summary>
        public Appearance Appearance
        {
            get { return mAppearance; }
            set
            {
                mAppearance = value;
                if (!value.BackColor.IsEmpty)
                    BackColor = value.BackColor;
            }
        }

        /// <summary>Any border but None is drawn as a single line.</summary>
        public new UIElementBorderStyle BorderStyle
        {
            get { return mBorderStyle; }
            set
            {
                mBorderStyle = value;
                base.BorderStyle = ToBorderStyle(value);
            }
        }

        internal static System.Windows.Forms.BorderStyle ToBorderStyle(UIElementBorderStyle style)
        {
            return style == UIElementBorderStyle.Default || style == UIElementBorderStyle.None
                ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }
}
