using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;

namespace TreNotes
{
    // Provide all the common data that views/containters need and that only the
    // common one should 'new' and delete.
    class CommonData
    {
        /// <summary>
        /// The single shared instances used by all views; only the owner of this object creates
        /// them.
        /// </summary>
        public ItemIcons Icons;         // The icon set
        public DataFile CurFile;        // File of items
        public Configs AppConf;         // Current configuration
        public StdColours Colours;      // Predefined colours that user can pick from
        public ItemTemplates Templates; // The presets user can make for new items
        public bool InkCtrlLoaded;
    }
}
