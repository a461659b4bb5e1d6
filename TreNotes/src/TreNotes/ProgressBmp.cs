/*
 * Draws a gradient progress bar onto a caller-supplied bitmap in place, shading vertically from
 * near-white to the configured progress colour, and exposes that same bitmap through
 * ProgressBitmap.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TreNotes
{
    class ProgressBmp
    {
        private Bitmap mBmp;
        private int mProgress;
        private Configs AppConf;
        public ProgressBmp(Bitmap BaseBmp, int iProgress, Configs Conf)
        {
            mBmp = BaseBmp;
            mProgress = iProgress;
            AppConf = Conf;
        }

        /// <summary>
        /// Leaves the progress at zero, so Generate draws nothing.
        /// </summary>
        public ProgressBmp(Bitmap BaseBmp, Configs Conf)
        {
            mBmp = BaseBmp;
            AppConf = Conf;
        }
        public void Generate()
        {
            using (Graphics g = Graphics.FromImage(mBmp))
            {
                Rectangle Bar = new Rectangle();
                Bar.X = 2;
                Bar.Y = 8;
                // Scales a percentage to pixels: 50 gives 50*20/100 = 10, and values below 5
                // truncate to 0.
                Bar.Width = mProgress * 20 / 100;
                Bar.Height = 8;
                // Skips zero or negative widths, since a gradient brush cannot span an empty
                // rectangle.
                if (Bar.Width > 0)
                {
                    Color bgColor = AppConf.ProgressColour;
                    Color fColor = Color.FromArgb(246, 246, 246);
                    using (Brush brush = new LinearGradientBrush(Bar, fColor, bgColor, LinearGradientMode.Vertical))
                    {
                        g.FillRectangle(brush, Bar);
                        
                    }


                }
            }
        }

        public Bitmap ProgressBitmap
        {
            get { return mBmp; }
            private set { }
        }
    }
}
