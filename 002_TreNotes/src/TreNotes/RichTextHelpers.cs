using System;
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
			return (int)((double)x * 14.4d);
		}

		//convert twips to hundredth of an inch
		public static int TwipsToHundredthInch(int x)
		{
			// Truncates toward zero: 1440 gives 100, 20 gives 1.
			return (int)((double)x / 14.4d);
		}

		//end formatting range
		public unsafe static void EndFormatRange(RichTextBox Ctrl)
		{
			IntPtr LocHandle;

			LocHandle = Ctrl.Handle;
			// EM_FORMATRANGE with a zero lParam frees the formatting information the control
			// cached while printing.
			Module1.SendMessage(LocHandle, EM_FORMATRANGE, 0, 0);
		}
	}

}
