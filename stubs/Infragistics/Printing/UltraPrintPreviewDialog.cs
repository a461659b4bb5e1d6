// Stand-in for the Infragistics controls: Infragistics.Win.Printing.UltraPrintPreviewDialog, the
// standard print preview placed where the program sets Left and Top.
using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
    public class UltraPrintPreviewDialog : PrintPreviewDialog
    {
        public UltraPrintPreviewDialog()
        {
            StartPosition = FormStartPosition.Manual;
        }

        public Infragistics.Win.UltraWinToolbars.ToolbarStyle Style { get; set; }
    }
}
