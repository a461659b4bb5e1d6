// Stand-in for CP.Window.Forms.FindReplaceDialog: a modeless Find dialog. It raises FindNext on
// each Find Next and DialogTerminate when it is closed; its owner does the searching.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CP.Window.Forms
{
    public enum FindDirection
    {
        Up,
        Down
    }

    /// <summary>The kinds of dialog; the program opens only the Find dialog.</summary>
    public enum FindReplaceDialogType
    {
        Find
    }

    public class FindReplaceDialog : Form
    {
        TextBox mFindBox = new TextBox();
        CheckBox mWholeWord = new CheckBox();
        CheckBox mMatchCase = new CheckBox();
        GroupBox mDirection = new GroupBox();
        RadioButton mUp = new RadioButton();
        RadioButton mDown = new RadioButton();
        Button mFindNext = new Button();
        Button mCancel = new Button();

        public event EventHandler FindNext;
        public event EventHandler DialogTerminate;

        public FindReplaceDialog()
        {
            Text = "Find";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(355, 90);
            Place(this, new Label(), "Fi&nd what:", 6, 12, 66, 16);
            Place(this, mFindBox, string.Empty, 72, 9, 190, 20);
            Place(this, mWholeWord, "Match &whole word only", 6, 38, 150, 20);
            Place(this, mMatchCase, "Match &case", 6, 60, 150, 20);
            Place(this, mDirection, "Direction", 156, 36, 110, 46);
            Place(mDirection, mUp, "&Up", 6, 18, 44, 20);
            Place(mDirection, mDown, "&Down", 50, 18, 58, 20);
            Place(this, mFindNext, "&Find Next", 272, 8, 75, 23);
            Place(this, mCancel, "Cancel", 272, 36, 75, 23);
            AcceptButton = mFindNext;
            CancelButton = mCancel;
            mDown.Checked = true;
            mFindNext.Enabled = false;
            mFindBox.TextChanged += delegate { mFindNext.Enabled = (mFindBox.TextLength > 0); };
            mFindNext.Click += delegate { if (FindNext != null) FindNext(this, EventArgs.Empty); };
            mCancel.Click += delegate { Close(); };
        }

        static void Place(Control Parent, Control Ctrl, string Caption, int X, int Y, int Width, int Height)
        {
            Ctrl.Text = Caption;
            Ctrl.SetBounds(X, Y, Width, Height);
            Parent.Controls.Add(Ctrl);
        }

        public string FindWhat
        {
            get { return mFindBox.Text; }
            set { mFindBox.Text = value; }
        }

        // The Find dialog has no replace field; the text is only kept.
        public string ReplaceWith { get; set; }

        public FindReplaceDialogType Type { get; set; }

        public bool MatchCase
        {
            get { return mMatchCase.Checked; }
            set { mMatchCase.Checked = value; }
        }

        public bool MatchWholeWord
        {
            get { return mWholeWord.Checked; }
            set { mWholeWord.Checked = value; }
        }

        public FindDirection Direction
        {
            get { return mUp.Checked ? FindDirection.Up : FindDirection.Down; }
            set { mUp.Checked = (value == FindDirection.Up); mDown.Checked = !mUp.Checked; }
        }

        public bool DisableMatchCase
        {
            get { return !mMatchCase.Enabled; }
            set { mMatchCase.Enabled = !value; }
        }

        public bool DisableUpDown
        {
            get { return !mDirection.Enabled; }
            set { mDirection.Enabled = !value; }
        }

        public bool ShowHelp
        {
            get { return HelpButton; }
            set { HelpButton = value; }
        }

        //shows the dialog without blocking its owner
        public new void ShowDialog(IWin32Window owner)
        {
            Show(owner);
        }

        // Closing by the user only hides the dialog, so that it is shown again.
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                if (DialogTerminate != null)
                {
                    DialogTerminate(this, EventArgs.Empty);
                }
            }
        }
    }
}
