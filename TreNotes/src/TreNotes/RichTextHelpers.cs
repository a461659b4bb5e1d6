using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing.Printing;

//helper class for rtf
namespace TreNotes
{
	internal class RichTextHelpers
	{
		private const int EM_FORMATRANGE = 0x400 + 57;

		//constructor
		public RichTextHelpers()
		{
		}

		//convert hundredth of an inch to twips (1/1440)
		public static int HundredthInchToTwips(int x)
		{
			// One hundredth of an inch is 14.4 twips (1440/100); for example 100 becomes 1440,
			// with the fraction dropped.
			return (int)(x * 14.4d);
		}

		//convert twips to hundredth of an inch
		public static int TwipsToHundredthInch(int x)
		{
			// Truncates toward zero: 1440 gives 100, 20 gives 1.
			return (int)(x / 14.4d);
		}

		//print (or with measureOnly only lay out) the characters from charFrom up to charTo into the
		//margins of the page; returns the first character that did not fit
		public static int FormatRange(RichTextBox Ctrl, bool measureOnly, PrintPageEventArgs e, int charFrom, int charTo)
		{
			// Mono's rich edit does not answer EM_FORMATRANGE, so each paragraph is drawn with the font
			// and colour of its first character, word-wrapped to the margin width. A paragraph that
			// does not fit is continued on the next page from the first line that did not fit. The
			// fonts and colours are read from a hidden copy, so the box's selection and its handlers
			// are left alone.
			string Text = Ctrl.Text;
			RichTextBox Copy = new RichTextBox();
			Copy.Rtf = Ctrl.Rtf;
			RectangleF Area = e.MarginBounds;
			StringFormat Format = new StringFormat(StringFormatFlags.LineLimit);
			int Pos = charFrom;

			while (Pos < charTo && Area.Height > 0)
			{
				int End = Text.IndexOf('\n', Pos, charTo - Pos);
				string Para = Text.Substring(Pos, ((End < 0) ? charTo : End) - Pos);
				int Fitted, Lines;

				Copy.Select(Pos, 1);
				SizeF Used = e.Graphics.MeasureString((Para.Length == 0) ? " " : Para, Copy.SelectionFont,
					Area.Size, Format, out Fitted, out Lines);
				if (Lines == 0)
				{
					break;
				}
				Fitted = Math.Min(Fitted, Para.Length);
				if (!measureOnly)
				{
					using (Brush TextBrush = new SolidBrush(Copy.SelectionColor))
					{
						e.Graphics.DrawString(Para.Substring(0, Fitted), Copy.SelectionFont, TextBrush, Area, Format);
					}
				}
				Area.Y += Used.Height;
				Area.Height -= Used.Height;
				Pos += Fitted;
				if (Fitted < Para.Length)
				{
					break;
				}
				Pos++;
			}
			Copy.Dispose();
			return Math.Min(Pos, charTo);
		}

		//end formatting range
		public static void EndFormatRange(RichTextBox Ctrl)
		{
			// EM_FORMATRANGE with a zero lParam frees the formatting information the control
			// cached while printing.
			Module1.SendMessage(Ctrl.Handle, EM_FORMATRANGE, 0, 0);
		}
	}

}
