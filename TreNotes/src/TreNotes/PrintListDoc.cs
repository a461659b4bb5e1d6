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
				// An item link that points to a deleted item leaves both icon and name null.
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
					// A link type not listed here leaves the icon null.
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
			// draw icon, where there is one
			//
			if (ItemIcon != null)
			{
				g.DrawImage(ItemIcon, LeftPos, TopPos);
				// The two units after the icon are the gap between icon and text; LeftPos is
				// shared state and stays moved after this call.
				LeftPos = LeftPos + ItemIcon.Size.Width + 2;
				// The icon is disposed here, so the icon provider is expected to hand out a new
				// bitmap each time.
				ItemIcon.Dispose();
				ItemIcon = null;
			}
            
			//
			// draw item text
			//
            RectangleF LinkRect = new RectangleF(LeftPos, TopPos, e.MarginBounds.Right - LeftPos, e.MarginBounds.Bottom - TopPos);
			g.DrawString(sItemName, PrFont, Brushes.Black, LinkRect, LinkFormat);
			// The measured height uses the same width and format as the drawing, so the caller can
			// move down by exactly the wrapped text height.
			SizeF Sz = g.MeasureString(sItemName, PrFont, (int)(LinkRect.Width), LinkFormat);
			float fHeight = Sz.Height;
			LinkFormat.Dispose();

			return fHeight;
		}



		/// <summary>
		/// prints the items from where the last page stopped: Levels holds an enumerator per
		/// level, its Current the item printed at that level, and LeftLocs the left of each level.
		/// </summary>
		protected override void OnPrintPageBody(PrintPageEventArgs e)
		{
			TopPos = e.MarginBounds.Top;
			if (Levels.Count == 0)
			{
				// first page: the walk starts at the first item
				Levels.Push(new Infragistics.Win.UltraWinTree.UltraTreeNode[] { Root }.GetEnumerator());
				LeftLocs.Push((float)e.MarginBounds.Left);
				((IEnumerator)Levels.Peek()).MoveNext();
				NoteLeft = -1;
			}
			while (Levels.Count > 0)
			{
				if (!PrintItem((Infragistics.Win.UltraWinTree.UltraTreeNode)((IEnumerator)Levels.Peek()).Current, e))
				{
					e.HasMorePages = true;
					return;
				}
				NextItem();
			}
			e.HasMorePages = false;
		}

		/// <summary>
		/// prints the line of an item (icons, name, due date), then its note and its links as the
		/// print options ask. False when the page is full first: the item goes on on the next page,
		/// NoteLeft (the left of its note and links, -1 before its line), CharBegin and OpenLinkIter
		/// saying where.
		/// </summary>
		protected bool PrintItem(Infragistics.Win.UltraWinTree.UltraTreeNode Node, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			PrintOptions Opt = AppData.AppConf.PrintingOptions;
			StdItem Item = Node.Tag as StdItem;
			bool bNote = (Opt.IncludeNotes && Item != null && Item.GetNoteSize() > 0);
			float fHeight = PrFont.GetHeight(g);

			if (NoteLeft < 0)
			{
				// a new line only starts on a page that has room for it
				if (TopPos > e.MarginBounds.Top && TopPos + fHeight > e.MarginBounds.Bottom)
					return false;

				LeftPos = (float)LeftLocs.Peek();
				// the images the tree shows before the item: status and icon
				if (Opt.ShowIcon)
				{
					foreach (Image Img in Node.LeftImages)
					{
						g.DrawImage(Img, LeftPos, TopPos);
						LeftPos = LeftPos + Img.Size.Width + 2;
						fHeight = Math.Max(fHeight, Img.Size.Height);
					}
				}
				NoteLeft = LeftPos;

				string sText = ((BasicItem)Node.Tag).Name;
				if (Opt.ShowDueDate && Item != null && Item.DueDate != DateTime.MinValue)
					sText = sText + "  (" + Item.DueDate.ToShortDateString() + ")";
				// completed items are struck out, as in the tree
				Font TextFont = PrFont;
				if (Item != null && Item.Progress == 100 && !AppData.AppConf.UseNormFont)
					TextFont = PrStrikeFont;
				RectangleF TextRect = new RectangleF(LeftPos, TopPos, e.MarginBounds.Right - LeftPos, e.MarginBounds.Bottom - TopPos);
				g.DrawString(sText, TextFont, Brushes.Black, TextRect);
				TopPos = TopPos + Math.Max(fHeight, g.MeasureString(sText, TextFont, (int)TextRect.Width).Height);

				// the note is printed from the note box, as the note pane shows it
				CharBegin = 0;
				if (bNote)
				{
					Ctrl.Clear();
					MemoryStream NoteBuf = AppData.CurFile.ConvertNoteForEdit(Item.GetNote());
					if (NoteBuf != null)
						Ctrl.LoadFile(NoteBuf, (AppData.CurFile.NoteType == NoteTypes.PlainText) ?
							RichTextBoxStreamType.UnicodePlainText : RichTextBoxStreamType.RichText);
					// the box shows a printed note, not an edit to keep
					Ctrl.Modified = false;
				}
				OpenLinkIter = null;
				if (Opt.IncludeLinks && Item != null && Item.HasLinks())
				{
					OpenLinkIter = Item.GetLinkEnumerator();
					OpenLinkIter.MoveNext();
				}
			}

			if (bNote && CharBegin < Ctrl.TextLength)
			{
				Rectangle NoteRect = Rectangle.FromLTRB((int)NoteLeft, (int)TopPos, e.MarginBounds.Right, e.MarginBounds.Bottom);
				int iEnd = RichTextHelpers.FormatRange(Ctrl, false, NoteArea(e, NoteRect), CharBegin, Ctrl.TextLength);
				if (iEnd < Ctrl.TextLength)
				{
					CharBegin = iEnd;
					return false;
				}
				// FormatRange tells only where the text stopped, so the height the note took is the
				// least height in which the rest of it fits
				int iLow = 0;
				while (NoteRect.Height - iLow > 1)
				{
					int iMid = (iLow + NoteRect.Height) / 2;
					if (RichTextHelpers.FormatRange(Ctrl, true, NoteArea(e, new Rectangle(NoteRect.X, NoteRect.Y, NoteRect.Width, iMid)), CharBegin, Ctrl.TextLength) < Ctrl.TextLength)
						iLow = iMid;
					else
						NoteRect.Height = iMid;
				}
				TopPos = TopPos + NoteRect.Height;
				CharBegin = Ctrl.TextLength;
			}

			while (OpenLinkIter != null)
			{
				if (TopPos + PrFont.GetHeight(g) > e.MarginBounds.Bottom)
					return false;
				float fTop = TopPos;
				LeftPos = NoteLeft;
				fHeight = PrintLink((LinkItem)OpenLinkIter.Current, g, e);
				TopPos = Math.Max(TopPos + fHeight, fTop + ItemIcons.IconSize);
				if (!OpenLinkIter.MoveNext())
					OpenLinkIter = null;
			}
			return true;
		}

		// the page as FormatRange takes it, with Bounds as its margins
		protected static PrintPageEventArgs NoteArea(PrintPageEventArgs e, Rectangle Bounds)
		{
			return new PrintPageEventArgs(e.Graphics, Bounds, e.PageBounds, e.PageSettings);
		}

		/// <summary>
		/// moves to the item printed after the one at the top of Levels: its first child (of a
		/// collapsed item only when all children are printed), else the next item up the levels.
		/// </summary>
		protected void NextItem()
		{
			Infragistics.Win.UltraWinTree.UltraTreeNode Node = (Infragistics.Win.UltraWinTree.UltraTreeNode)((IEnumerator)Levels.Peek()).Current;

			NoteLeft = -1;
			if (Node.Nodes.Count > 0 && (Node.Expanded || AppData.AppConf.PrintingOptions.PrintAllChild))
			{
				Levels.Push(Node.Nodes.GetEnumerator());
				LeftLocs.Push((float)LeftLocs.Peek() + ItemIcons.IconSize);
			}
			while (Levels.Count > 0 && !((IEnumerator)Levels.Peek()).MoveNext())
			{
				Levels.Pop();
				LeftLocs.Pop();
			}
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
            // the notes were printed through FormatRange
            RichTextHelpers.EndFormatRange(Ctrl);

            if (PrFont != null)
            {
                // Both fonts are created in OnBeginPrint and released here once the run ends.
                PrFont.Dispose();
            }
            if (PrStrikeFont != null)
            {
                PrStrikeFont.Dispose();
            }

        }
	}

}
