// Stand-in for System.Windows.Forms.FormHeader.FormHeader: the banner at the top of a dialog, with a
// title, a message under it and an image (or icon) at its right side.
using System.Drawing;

namespace System.Windows.Forms.FormHeader
{
    public class FormHeader : UserControl
    {
        int mBoundrySize;
        Icon mIcon;
        Image mImage;
        string mTitle = string.Empty;
        string mMessage = string.Empty;
        FontStyle mTitleFontStyle;
        FontStyle mMessageFontStyle;
        Point mTextStartPosition;

        public FormHeader()
        {
            BackColor = SystemColors.Window;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        //space between the picture and the edges, and indent of the message under the title
        public int BoundrySize
        {
            get { return mBoundrySize; }
            set { mBoundrySize = value; Invalidate(); }
        }

        //drawn when there is no Image
        public Icon Icon
        {
            get { return mIcon; }
            set { mIcon = value; Invalidate(); }
        }

        public Image Image
        {
            get { return mImage; }
            set { mImage = value; Invalidate(); }
        }

        public string Title
        {
            get { return mTitle; }
            set { mTitle = value ?? string.Empty; Invalidate(); }
        }

        public string Message
        {
            get { return mMessage; }
            set { mMessage = value ?? string.Empty; Invalidate(); }
        }

        public FontStyle TitleFontStyle
        {
            get { return mTitleFontStyle; }
            set { mTitleFontStyle = value; Invalidate(); }
        }

        public FontStyle MessageFontStyle
        {
            get { return mMessageFontStyle; }
            set { mMessageFontStyle = value; Invalidate(); }
        }

        //top left corner of the title
        public Point TextStartPosition
        {
            get { return mTextStartPosition; }
            set { mTextStartPosition = value; Invalidate(); }
        }

        // The picture sits at the right, centred in height; title and message are wrapped to the
        // space left of it.
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Size Pic = (mImage != null) ? mImage.Size : (mIcon != null) ? mIcon.Size : Size.Empty;
            Rectangle PicRect = new Rectangle(Width - mBoundrySize - Pic.Width, (Height - Pic.Height) / 2, Pic.Width, Pic.Height);
            float TextRight = (Pic.Width > 0) ? PicRect.Left - mBoundrySize : Width - mBoundrySize;

            if (mImage != null)
            {
                g.DrawImage(mImage, PicRect);
            }
            else if (mIcon != null)
            {
                g.DrawIcon(mIcon, PicRect);
            }
            using (Font TitleFont = new Font(Font, mTitleFontStyle))
            using (Font MessageFont = new Font(Font, mMessageFontStyle))
            using (Brush TextBrush = new SolidBrush(ForeColor))
            {
                RectangleF Area = new RectangleF(mTextStartPosition.X, mTextStartPosition.Y,
                    TextRight - mTextStartPosition.X, Height - mTextStartPosition.Y);
                g.DrawString(mTitle, TitleFont, TextBrush, Area);
                Area.X += mBoundrySize;
                Area.Width -= mBoundrySize;
                Area.Y += g.MeasureString(mTitle, TitleFont, (int)Area.Width).Height;
                g.DrawString(mMessage, MessageFont, TextBrush, Area);
            }
            ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Etched, Border3DSide.Bottom);
        }
    }
}
