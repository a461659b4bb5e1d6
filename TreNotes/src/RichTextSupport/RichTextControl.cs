using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RichTextSupport
{
    /// <summary>
    /// Formats the text of the RichTextBox whose window handle it is given: the default font of the
    /// box, and font, styles, bullets and highlight of its selection.
    /// </summary>
    public class RichTextControl
    {
        // Mono's RichTextBox keeps no paragraph bullets, so a bullet is this text at the start of
        // the paragraph; it is saved, shown and printed with the note. A middle dot, as Mono writes
        // characters beyond Latin-1 into RTF wrongly.
        const string Bullet = "\u00b7 ";
        // Mono draws no background colour of characters and keeps none in RTF, so highlighted text
        // is shown in this colour.
        static readonly Color Highlight = Color.Red;

        RichTextBox mBox;

        public RichTextControl(IntPtr hWndRichEdit)
        {
            mBox = (RichTextBox)Control.FromHandle(hWndRichEdit);
        }

        //font of an empty box and of the text typed into it
        public void SetControlFont(string faceName, int pointSize)
        {
            mBox.Font = new Font(faceName, pointSize);
        }

        //font dialog for the selection; its font is set when the dialog is closed with OK
        public void ChooseFontDialog(IntPtr owner)
        {
            using (FontDialog Dlg = new FontDialog())
            {
                Dlg.Font = First(() => mBox.SelectionFont);
                if (Dlg.ShowDialog(Control.FromHandle(owner)) == DialogResult.OK)
                {
                    FormatLines(delegate { mBox.SelectionFont = Dlg.Font; });
                }
            }
        }

        public void ToggleBold()
        {
            ToggleStyle(FontStyle.Bold);
        }

        public void ToggleItalic()
        {
            ToggleStyle(FontStyle.Italic);
        }

        public void ToggleUnderline()
        {
            ToggleStyle(FontStyle.Underline);
        }

        public void ToggleStrikeout()
        {
            ToggleStyle(FontStyle.Strikeout);
        }

        //highlight colour on the selection, or the box's own text colour where it is highlighted
        public void ToggleHighlight()
        {
            Color Fore = (First(() => mBox.SelectionColor) == Highlight) ? mBox.ForeColor : Highlight;

            FormatLines(delegate { mBox.SelectionColor = Fore; });
        }

        // Each paragraph the selection touches gets a bullet, or loses it when the first one has
        // one; the paragraphs are selected afterwards.
        public void ToggleBullet()
        {
            string Text = mBox.Text;
            int Start = mBox.SelectionStart;
            int End = Start + SelectionLength();
            int First = (Start == 0) ? 0 : Text.LastIndexOf('\n', Start - 1) + 1;
            bool bAdd = !HasBullet(Text, First);
            List<int> Paras = new List<int>();
            int Next = First;

            do
            {
                if (HasBullet(Text, Next) != bAdd)
                {
                    Paras.Add(Next);
                }
                Next = Text.IndexOf('\n', Next) + 1;
            } while (Next > 0 && Next < End);
            for (int i = Paras.Count - 1; i >= 0; i--)
            {
                mBox.Select(Paras[i], bAdd ? 0 : Bullet.Length);
                mBox.SelectedText = bAdd ? Bullet : string.Empty;
            }
            mBox.Select(First, Math.Max(End - First + Paras.Count * (bAdd ? Bullet.Length : -Bullet.Length), 0));
        }

        static bool HasBullet(string Text, int Pos)
        {
            return string.CompareOrdinal(Text, Pos, Bullet, 0, Bullet.Length) == 0;
        }

        // The first character of the selection decides whether the style is set or cleared; every
        // character keeps its own face and size.
        void ToggleStyle(FontStyle Style)
        {
            bool bSet = (First(() => mBox.SelectionFont).Style & Style) == 0;

            FormatLines(delegate(int From, int Count) { SetStyle(From, Count, Style, bSet); });
        }

        //format of the first character of the selection (of the caret when nothing is selected)
        T First<T>(Func<T> Read)
        {
            int Start = mBox.SelectionStart;
            int Length = SelectionLength();

            mBox.Select(Start, Math.Min(Length, 1));
            T Value = Read();
            mBox.Select(Start, Length);
            return Value;
        }

        // Mono formats a selection that holds a line break one character too far for each break,
        // and breaks its lines when it formats wrapped text, so each line of the selection is
        // selected and formatted by itself with wrapping off; the selection is kept.
        void FormatLines(Action<int, int> Format)
        {
            string Text = mBox.Text;
            int Start = mBox.SelectionStart;
            int End = Start + SelectionLength();
            int From = Start;
            bool bWrap = mBox.WordWrap;

            mBox.WordWrap = false;
            while (true)
            {
                int Break = Text.IndexOf('\n', From, End - From);
                int To = (Break < 0) ? End : Break;

                if (To > From || Start == End)
                {
                    mBox.Select(From, To - From);
                    Format(From, To - From);
                }
                if (Break < 0)
                {
                    break;
                }
                From = Break + 1;
            }
            mBox.WordWrap = bWrap;
            mBox.Select(Start, End - Start);
        }

        // Mono's SelectionLength counts each line break as two characters, the selected text as one
        // like Text and Select.
        int SelectionLength()
        {
            return mBox.SelectedText.Length;
        }

        // Mono's SelectionFont answers wrongly for several characters, so fonts are read one
        // character at a time and each run of one font is set by itself.
        void SetStyle(int Start, int Length, FontStyle Style, bool bSet)
        {
            int End = Start + Length;
            int RunStart = Start;

            do
            {
                mBox.Select(RunStart, Math.Min(Length, 1));
                Font Run = mBox.SelectionFont;
                int RunEnd = RunStart + 1;

                while (RunEnd < End)
                {
                    mBox.Select(RunEnd, 1);
                    if (!Run.Equals(mBox.SelectionFont))
                    {
                        break;
                    }
                    RunEnd++;
                }
                mBox.Select(RunStart, Math.Min(RunEnd, End) - RunStart);
                mBox.SelectionFont = new Font(Run, bSet ? (Run.Style | Style) : (Run.Style & ~Style));
                RunStart = RunEnd;
            } while (RunStart < End);
        }
    }
}
