using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TreNotes
{
    /// <summary>
    /// The criteria of an item search (find items, find in files) and the items found. A criterion
    /// left unset (null) matches every item. CheckItem runs on the search's worker thread.
    /// </summary>
    class ItemFind : FoundList<StdItem>
    {
        private CommonData AppData;
        private ViewDisplay mView;
        // Made on the worker thread when the first note is read, and used only there.
        private RtfConverter mNoteConv;

        public ItemFind(CommonData ComData)
        {
            AppData = ComData;
            mView = new ViewDisplay(ComData);
        }

        public string Name { get; set; }            // part of the item name
        public string NotePhrase { get; set; }      // part of the note's text
        public int? Priority { get; set; }
        public Color? TextColour { get; set; }      // as stored in the item
        public string Category { get; set; }        // the whole category
        public int? DateCompare { get; set; }       // due date 0 before, 1 on, 2 after DueDate
        public DateTime DueDate { get; set; }
        public bool CaseInsensitive { get; set; }   // for all the text criteria
        public int? ProgressType { get; set; }      // 1 not started, 2 in progress, 3 completed
        public bool? Italic { get; set; }
        public bool? Bold { get; set; }
        public bool? ShowIcon { get; set; }

        /// <summary>
        /// The note type of the file being searched; it tells how its notes are read.
        /// </summary>
        public NoteTypes NoteType { get; set; }

        /// <summary>
        /// True when the item meets every criterion that is set. An item without a due date never
        /// meets a date criterion; the note is read last, and only for a note phrase.
        /// </summary>
        public bool CheckItem(StdItem AItem)
        {
            int iProgress = AItem.Progress == 0 ? 1 : AItem.Progress == 100 ? 3 : 2;

            return Contains(AItem.Name, Name)
                && (Priority == null || AItem.Priority == Priority)
                && (TextColour == null || AItem.TextColour.ToArgb() == TextColour.Value.ToArgb())
                && (Category == null || string.Compare(AItem.Category, Category, CaseInsensitive) == 0)
                // The sign of the day comparison is -1, 0 or 1 for DateCompare 0, 1 or 2.
                && (DateCompare == null || (AItem.DueDate != DateTime.MinValue
                    && Math.Sign(AItem.DueDate.Date.CompareTo(DueDate.Date)) == DateCompare - 1))
                && (ProgressType == null || ProgressType == iProgress)
                && (Italic == null || Italic == AItem.Italic)
                && (Bold == null || Bold == AItem.Bold)
                && (ShowIcon == null || ShowIcon == AItem.ShowIcon)
                && (NotePhrase == null || Contains(GetNoteText(AItem), NotePhrase));
        }

        /// <summary>
        /// The view's filters of the current file (hide completed and so on) apply to the results.
        /// </summary>
        public bool ShouldItemShown(StdItem AItem)
        {
            return mView.ShouldItemShown(AItem);
        }

        public BasicItem GetRoot()
        {
            return AppData.CurFile.Root;
        }

        private bool Contains(string Text, string Phrase)
        {
            return Phrase == null || (Text != null && Text.IndexOf(Phrase,
                CaseInsensitive ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture) >= 0);
        }

        /// <summary>
        /// The note's text without formatting, or null when there is none or it cannot be read
        /// (ink notes).
        /// </summary>
        private string GetNoteText(StdItem AItem)
        {
            MemoryStream Note = AItem.GetNoteSize() == 0 ? null : DataFile.ConvertNoteForEdit(NoteType, AItem.GetNote());

            if (Note == null)
                return null;
            if (mNoteConv == null)
                mNoteConv = new RtfConverter();
            return mNoteConv.StreamToText(Note, NoteType == NoteTypes.PlainText ?
                RichTextBoxStreamType.UnicodePlainText : RichTextBoxStreamType.RichText);
        }
    }
}
