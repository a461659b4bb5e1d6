// Stand-in for the Infragistics controls: Infragistics.Win.Appearance and FontData, the display
// settings that the other stand-in controls read when they draw.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public class Appearance
    {
        object mImage;
        Color mBackColor = Color.Empty;
        Color mForeColor = Color.Empty;
        readonly FontData mFontData;

        public Appearance()
        {
            mFontData = new FontData(this);
        }

        /// <summary>Raised when a setting that changes the display is set.</summary>
        internal event EventHandler Changed;

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        /// <summary>An Image, an int index into the owner's image list, or null.</summary>
        public object Image
        {
            get { return mImage; }
            set { mImage = value; OnChanged(); }
        }

        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public Cursor Cursor { get; set; }

        public Color BackColor
        {
            get { return mBackColor; }
            set { mBackColor = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return mForeColor; }
            set { mForeColor = value; OnChanged(); }
        }

        public FontData FontData
        {
            get { return mFontData; }
        }

        /// <summary>The image to draw: Image itself, or the entry of imageList that an int index names.</summary>
        internal Image GetImage(ImageList imageList)
        {
            Image image = mImage as Image;
            if (image == null && mImage is int && imageList != null)
            {
                int index = (int)mImage;
                if (index >= 0 && index < imageList.Images.Count)
                    image = imageList.Images[index];
            }
            return image;
        }

        /// <summary>baseFont with the styles FontData sets, or baseFont itself when none is set.</summary>
        internal Font GetFont(Font baseFont)
        {
            FontStyle style = baseFont.Style;
            style = mFontData.Apply(style, FontStyle.Bold, mFontData.Bold);
            style = mFontData.Apply(style, FontStyle.Italic, mFontData.Italic);
            style = mFontData.Apply(style, FontStyle.Strikeout, mFontData.Strikeout);
            style = mFontData.Apply(style, FontStyle.Underline, mFontData.Underline);
            return style == baseFont.Style ? baseFont : new Font(baseFont, style);
        }

        internal void Reset()
        {
            mImage = null;
            mBackColor = Color.Empty;
            mForeColor = Color.Empty;
            mFontData.Reset();
            OnChanged();
        }
    }

    public class FontData
    {
        readonly Appearance mOwner;
        DefaultableBoolean mBold, mItalic, mStrikeout, mUnderline;

        internal FontData(Appearance owner)
        {
            mOwner = owner;
        }

        public DefaultableBoolean Bold
        {
            get { return mBold; }
            set { mBold = value; mOwner.OnChanged(); }
        }

        public DefaultableBoolean Italic
        {
            get { return mItalic; }
            set { mItalic = value; mOwner.OnChanged(); }
        }

        public DefaultableBoolean Strikeout
        {
            get { return mStrikeout; }
            set { mStrikeout = value; mOwner.OnChanged(); }
        }

        /// <summary>
        /// In this stub, Underline can only be read and is set through UnderlineAsString as text.
        /// In Infragistics, FontData.Underline is a public DefaultableBoolean that can also be set.
        /// </summary>
        internal DefaultableBoolean Underline
        {
            get { return mUnderline; }
        }

        /// <summary>"True" or "False"; anything else leaves the underline at its default.</summary>
        public string UnderlineAsString
        {
            get { return mUnderline.ToString(); }
            set
            {
                DefaultableBoolean parsed;
                mUnderline = Enum.TryParse(value, true, out parsed) ? parsed : DefaultableBoolean.Default;
                mOwner.OnChanged();
            }
        }

        internal FontStyle Apply(FontStyle style, FontStyle flag, DefaultableBoolean setting)
        {
            if (setting == DefaultableBoolean.True)
                return style | flag;
            if (setting == DefaultableBoolean.False)
                return style & ~flag;
            return style;
        }

        internal void Reset()
        {
            mBold = mItalic = mStrikeout = mUnderline = DefaultableBoolean.Default;
        }
    }
}
