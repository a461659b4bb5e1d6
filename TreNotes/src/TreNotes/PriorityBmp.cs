/*
 * Draws small priority badges. GetSize measures the text "00" in 10-point Tahoma on the given
 * window and adds 4 pixels of width, so a size from it fits a two-digit priority such as
 * Globals.MaxPriority. Generate paints a bitmap of the given size with a light blue outline, a
 * vertical light-to-darker blue gradient inside it and the number centred in black. The caller
 * owns the returned bitmap, while every other drawing object is disposed in finally blocks.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TreNotes
{
	/// <summary>
	/// Summary description for PriorityBmp.
	/// </summary>
	class PriorityBmp
	{
		public PriorityBmp()
		{
		}

		public static System.Drawing.Size GetSize(IntPtr WinHandle)
		{
            System.Drawing.Graphics graphics = null;
            System.Drawing.Font font = null;
            System.Drawing.Size bmpSize;
            graphics = Graphics.FromHwnd(WinHandle);
            try
            {
                font = new Font("Tahoma", 10.0F);
                SizeF strSize = graphics.MeasureString("00", font);
                // Adds a 4-pixel width margin, so a measured width of 17.3 becomes 21.3, and
                // ToSize truncates it to 21.
                strSize.Width = (float)(strSize.Width + 4.0);
                bmpSize = strSize.ToSize();
            }
            finally
            {
                if (font != null)
                {
                    font.Dispose();
                }
                
                if (graphics != null)
                {
                    graphics.Dispose();
                }
            }
            return bmpSize;
		}

		public static Bitmap Generate(System.Drawing.Size BmpSize, int iPriority)
		{
			System.Drawing.Bitmap desBitmap = null;
            Graphics graphics = null;
            Pen pen = null;
            LinearGradientBrush linearBrush = null;
            Font font = null;
            StringFormat format = null;
            SolidBrush sbBrush = null;

            // The bitmap and its Graphics are created before the try, so a failure there skips the
            // cleanup.
            desBitmap = new Bitmap(BmpSize.Width, BmpSize.Height);
            graphics = Graphics.FromImage(desBitmap);
            
            try
            {
                pen = new Pen(Color.FromArgb(166, 202, 240));
                //set the bounds
                graphics.DrawRectangle(pen, 0, 0, desBitmap.Width - 1, desBitmap.Height - 1);

                Rectangle rect = new Rectangle(0, 0, desBitmap.Width, desBitmap.Height);
                // Shrinking by 1 on each side keeps the fill off the outline: a 21x16 bitmap gives
                // a 19x14 area starting at (1,1).
                rect.Inflate(-1, -1);

                Color topColor = Color.FromArgb(233, 242, 252);
                Color botColor = Color.FromArgb(179, 209, 242);

                linearBrush = new LinearGradientBrush(rect, topColor, botColor, LinearGradientMode.Vertical);
                graphics.FillRectangle(linearBrush, rect);

                font = new Font("Tahoma", 10f);
                format = new StringFormat();
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = StringAlignment.Center;

                sbBrush = new SolidBrush(Color.Black);

                // Centring on both axes within rect puts the number in the middle of the gradient
                // area.
                graphics.DrawString(iPriority.ToString(), font, sbBrush, rect, format);
            }
            finally
            {
                // desBitmap is left undisposed because it is returned to the caller.
                if (graphics != null)
                {
                    graphics.Dispose();
                }
                
                if (pen != null)
                {
                    pen.Dispose();
                }

                if (linearBrush != null)
                {
                    linearBrush.Dispose();
                }
                
                if (font != null)
                {
                    font.Dispose();
                }

                if (format != null)
                {
                    format.Dispose();
                }

                if (sbBrush != null)
                {
                    sbBrush.Dispose();
                }
            }
			return desBitmap;
		}
	}
}
