/*
 * A print preview dialog that, once loaded, shows the bitmap given to its constructor as its small
 * window icon by sending WM_SETICON to its own handle.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TreNotes
{
	/// <summary>
	/// Summary description for PrintPreviewDlg.
	/// </summary>
	internal class PrintPreviewDlg : PrintPreviewDialog
	{
		private Bitmap DlgIcon = null;
		public PrintPreviewDlg(Bitmap AIcon)
		{
			DlgIcon = AIcon;
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad (e);
			IntPtr iIcon = DlgIcon.GetHicon();

            Module1.SendMessage(this.Handle, Module1.WM_SETICON, Module1.ICON_SMALL, iIcon.ToInt32());
		}
	}

}
