// Stand-in for the Infragistics controls: Infragistics.Win.Printing.UltraPrintDocument, a print
// document that prints a header and a footer on every page and leaves the body to its subclass.
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Infragistics.Win.Printing
{
    /// <summary>A line of text at the left and at the right of the page. In both, "[Date Printed]",
    /// "[Time Printed]" and "[Page #]" are replaced by the date, the time and the page number.</summary>
    public class PageSection
    {
        public string TextLeft { get; set; }
        public string TextRight { get; set; }

        internal void Draw(Graphics graphics, Font font, RectangleF bounds, int page)
        {
            Draw(graphics, font, bounds, TextLeft, StringAlignment.Near, page);
            Draw(graphics, font, bounds, TextRight, StringAlignment.Far, page);
        }

        static void Draw(Graphics graphics, Font font, RectangleF bounds, string text, StringAlignment alignment, int page)
        {
            if (string.IsNullOrEmpty(text))
                return;
            DateTime now = DateTime.Now;
            text = text.Replace("[Date Printed]", now.ToShortDateString()).Replace("[Time Printed]", now.ToShortTimeString())
                .Replace("[Page #]", page.ToString());
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = alignment;
                graphics.DrawString(text, font, Brushes.Black, alignment == StringAlignment.Near ? bounds.Left : bounds.Right, bounds.Top, format);
            }
        }
    }

    public class UltraPrintDocument : PrintDocument
    {
        readonly PageSection mHeader = new PageSection();
        readonly PageSection mFooter = new PageSection();
        int mPage;

        /// <summary>Printed in the top margin, a line above the body.</summary>
        public PageSection Header
        {
            get { return mHeader; }
        }

        /// <summary>Printed in the bottom margin, a line below the body.</summary>
        public PageSection Footer
        {
            get { return mFooter; }
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            mPage = 0;
            base.OnBeginPrint(e);
        }

        /// <summary>Raises PrintPage, prints the header and footer, then calls OnPrintPageBody.</summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // Mono's printer Graphics place text in points (1/72 in) whatever the page unit, but clip in
            // page units; drawn in points scaled by 0.72, hundredths of an inch stay the drawing unit.
            if (!PrintController.IsPreview && Type.GetType("Mono.Runtime") != null)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                // The same Graphics serves every page, so the scale would build up without the reset.
                e.Graphics.ResetTransform();
                e.Graphics.ScaleTransform(0.72f, 0.72f);
            }
            base.OnPrintPage(e);
            mPage++;
            Font font = SystemFonts.DefaultFont;
            float height = font.GetHeight(e.Graphics);
            Rectangle body = e.MarginBounds;
            mHeader.Draw(e.Graphics, font, new RectangleF(body.Left, body.Top - 2 * height, body.Width, height), mPage);
            mFooter.Draw(e.Graphics, font, new RectangleF(body.Left, body.Bottom + height, body.Width, height), mPage);
            OnPrintPageBody(e);
        }

        /// <summary>Prints the body within e.MarginBounds and sets e.HasMorePages.</summary>
        protected virtual void OnPrintPageBody(PrintPageEventArgs e)
        {
        }
    }
}
