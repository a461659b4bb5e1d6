using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.IO;

namespace TreNotes
{
	/// <summary>
	/// split the list items to pages
	/// </summary>
    internal class PrintListDoc : Infragistics.Win.Printing.UltraPrintDocument
	{
		protected Font PrFont;
		protected Font PrStrikeFont;
		protected Infragistics.Win.UltraWinTree.UltraTreeNode Root;
		protected CommonData AppData;
		protected RichTextBox Ctrl;
		protected Stack Levels;
		protected Stack LeftLocs;
		protected float LeftPos;
		protected float TopPos;
		protected IEnumerator OpenLinkIter;
		protected int CharBegin;
		protected float NoteLeft;

        //
        // AppDataIn = app common data
        // RtfBox = control containing list to print
        // FirstItem = the tree view first item
        // 
        public PrintListDoc(CommonData AppDataIn, RichTextBox RtfBox, Infragistics.Win.UltraWinTree.UltraTreeNode FirstItem)
        {
            Root = FirstItem;
            AppData = AppDataIn;
            Ctrl = RtfBox;
            
            bool bOK = false;
	        try
	        {
                // Header placeholders in brackets are filled in by the print document at print
                // time.
                base.Header.TextLeft = Path.GetFileName(AppData.CurFile.FileName);
                base.Header.TextRight = "[Date Printed] [Time Printed]";
                base.Footer.TextRight = "[Page #]";

                bOK = true;
	        }
	        finally
	        {
		        // If setting the header fails, the document is disposed before the exception
		        // propagates.
		        if (!bOK)
		        {
			        base.Dispose(true);
		        }
	        }		
        }

		protected float PrintLink(LinkItem LinkObj, Graphics g, PrintPageEventArgs e)
		{
			Bitmap ItemIcon = null;
			StringFormat LinkFormat = null;
			string sItemName = null;
			StdItem FileItem = null;
            
			ItemIcon = null;
			sItemName = null;

			LinkFormat = new StringFormat();
			LinkFormat.Alignment = StringAlignment.Near;
			LinkFormat.LineAlignment = StringAlignment.Near;

			if (LinkObj.ItemLink != null)
			{
				// An item link that points to a deleted item leaves both icon and name null, and
				// drawing a null image then throws.
				FileItem = (StdItem)(LinkObj.ItemLink);
				if (FileItem.IsDeleted() == false)
				{
					ItemIcon = AppData.Icons.GetSmallIcon(Convert.ToString(FileItem.Icon), false);
					sItemName = FileItem.Name;				
				}
			}
			else
			{
				switch (LinkObj.Type)
				{
					// A link type not listed here leaves the icon null, which fails when drawing.
					case LinkItem.LinkTypes.File: ItemIcon = AppData.Icons.GetFileIcon();
						break;
					case LinkItem.LinkTypes.Email: ItemIcon = AppData.Icons.GetEmailIcon();
						break;
					case LinkItem.LinkTypes.URL: ItemIcon = AppData.Icons.GetWebIcon();
						break;
					case LinkItem.LinkTypes.Phone: ItemIcon = AppData.Icons.GetMobileIcon(); 
						break;
				}
				sItemName = LinkObj.Name;				
			}

			//
			// draw icon
			//
			g.DrawImage(ItemIcon, LeftPos, TopPos);
			// The two units after the icon are the gap between icon and text; LeftPos is shared
			// state and stays moved after this call.
			LeftPos = LeftPos + ItemIcon.Size.Width + 2;
			// The icon is disposed here, so the icon provider is expected to hand out a new bitmap
			// each time.
			ItemIcon.Dispose();
			ItemIcon = null;
            
			//
			// draw item text
			//
            RectangleF LinkRect = new RectangleF(LeftPos, TopPos, e.MarginBounds.Right - LeftPos, e.MarginBounds.Bottom - TopPos);
			g.DrawString(sItemName, PrFont, Brushes.Black, LinkRect, LinkFormat);
			// The measured height uses the same width and format as the drawing, so the caller can
			// move down by exactly the wrapped text height.
			SizeF Sz = g.MeasureString(sItemName, PrFont, (int)(LinkRect.Width), LinkFormat);
			float fHeight = Sz.Height;

			return fHeight;
		}



		/// <summary>
		/// overriden begin print handler.
		/// </summary>
        protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e)
        {
            // call the base class first
            base.OnBeginPrint(e);

            // The stacks and the link iterator are reset on each print run so a second print
            // starts clean.
            Levels = new Stack();
            LeftLocs = new Stack();
            
            // font size to use when printing
            PrFont = new Font("Tahoma", (float)AppData.AppConf.PrintingOptions.FontSize);
            // The strikeout font is based on PrFont and must be created after it.
            PrStrikeFont = new Font(PrFont, FontStyle.Strikeout);
            OpenLinkIter = null;
        }


        protected override void OnEndPrint(System.Drawing.Printing.PrintEventArgs e)
        {
            // call the base class first
            base.OnEndPrint(e);

            IDisposable FontObj = null;
            FontObj = PrFont;
            if (FontObj != null)
            {
                // Both fonts are created in OnBeginPrint and released here once the run ends.
                FontObj.Dispose();
            }
            FontObj = PrStrikeFont;
            if (FontObj != null)
            {
                FontObj.Dispose();
            }

        }
	}

}
