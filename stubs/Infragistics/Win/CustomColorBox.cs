// Stand-in for the Infragistics controls: Infragistics.Win.CustomColorBox, a colour box that shows
// the selected colour and lets the user pick the automatic colour or any other through the
// standard colour dialog.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum CustomColorBoxDisplayStyle { SmallTextWithBracket = 0 }

    public class CustomColorBox : Control
    {
        const int RowHeight = 24;
        readonly Button mAutoButton = new Button();
        readonly Button mMoreButton = new Button();
        Color mColor = Color.Empty;
        bool bShowAutomatic = true;

        /// <summary>200 by 80 with the automatic colour row; each row is 24 high.</summary>
        public CustomColorBox()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            mAutoButton.Text = "Automatic";
            mAutoButton.Dock = DockStyle.Top;
            mAutoButton.Height = RowHeight;
            mAutoButton.Click += delegate { Pick(SystemColors.WindowText); };
            mMoreButton.Text = "More Colors...";
            mMoreButton.Dock = DockStyle.Bottom;
            mMoreButton.Height = RowHeight;
            mMoreButton.Click += delegate { PickFromDialog(); };
            Controls.Add(mAutoButton);
            Controls.Add(mMoreButton);
            Size = new Size(200, 80);
        }

        /// <summary>Raised when the user picks a colour.</summary>
        public event EventHandler ColorChanged;

        public CustomColorBoxDisplayStyle DisplayStyle { get; set; }

        public Color Color
        {
            get { return mColor; }
            set { mColor = value; Invalidate(); }
        }

        /// <summary>Shows the row that picks the automatic colour (the window text colour); the
        /// box grows or shrinks by that row.</summary>
        public bool ShowAutomaticColor
        {
            get { return bShowAutomatic; }
            set
            {
                if (value == bShowAutomatic)
                    return;
                bShowAutomatic = value;
                mAutoButton.Visible = value;
                Height += value ? RowHeight : -RowHeight;
            }
        }

        /// <summary>Draws the selected colour as a swatch between the two rows.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int top = bShowAutomatic ? RowHeight : 0;
            Rectangle swatch = new Rectangle(4, top + 4, Width - 9, Height - top - RowHeight - 9);
            if (swatch.Height <= 0 || mColor.IsEmpty)
                return;
            using (SolidBrush brush = new SolidBrush(mColor))
                e.Graphics.FillRectangle(brush, swatch);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
        }

        void PickFromDialog()
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = mColor;
                dialog.FullOpen = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                    Pick(dialog.Color);
            }
        }

        void Pick(Color color)
        {
            Color = color;
            if (ColorChanged != null)
                ColorChanged(this, EventArgs.Empty);
        }
    }
}
