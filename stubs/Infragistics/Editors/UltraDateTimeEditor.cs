// Stand-in for the Infragistics controls: Infragistics.Win.UltraWinEditors.UltraDateTimeEditor, a
// time editor over DateTimePicker with drop-down buttons at its right.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinEditors
{
    public class BeforeEditorButtonDropDownEventArgs : EventArgs
    {
    }

    public delegate void BeforeEditorButtonDropDownEventHandler(object sender, BeforeEditorButtonDropDownEventArgs e);

    /// <summary>A button that shows Control below its editor; hiding Control closes it again.</summary>
    public class DropDownEditorButton
    {
        readonly UltraPopupControlContainer mPopup = new UltraPopupControlContainer();

        public Control Control
        {
            get { return mPopup.PopupControl; }
            set { mPopup.PopupControl = value; }
        }

        /// <summary>Only the control's own size is used.</summary>
        public Size PreferredDropDownSize { get; set; }

        internal UltraPopupControlContainer Popup
        {
            get { return mPopup; }
        }
    }

    public class EditorButtonsCollection
    {
        readonly UltraDateTimeEditor mOwner;

        internal EditorButtonsCollection(UltraDateTimeEditor owner)
        {
            mOwner = owner;
        }

        public void Add(DropDownEditorButton button)
        {
            mOwner.AddButton(button);
        }
    }

    public class UltraDateTimeEditor : Panel, ISupportInitialize
    {
        readonly DateTimePicker mPicker = new DateTimePicker();
        readonly EditorButtonsCollection mButtonsRight;
        string mMaskInput;

        public UltraDateTimeEditor()
        {
            mButtonsRight = new EditorButtonsCollection(this);
            mPicker.Format = DateTimePickerFormat.Custom;
            mPicker.ShowUpDown = true;
            mPicker.Dock = DockStyle.Fill;
            Controls.Add(mPicker);
        }

        /// <summary>Raised when a drop-down button is clicked, before its control is shown.</summary>
        public event BeforeEditorButtonDropDownEventHandler BeforeEditorButtonDropDown;

        public EditorButtonsCollection ButtonsRight
        {
            get { return mButtonsRight; }
        }

        /// <summary>Takes a DateTime or anything Convert.ToDateTime reads; gives a DateTime.</summary>
        public object Value
        {
            get { return mPicker.Value; }
            set { mPicker.Value = Convert.ToDateTime(value); }
        }

        /// <summary>The display format, e.g. "hh:mm tt"; without "tt" the hours count to 24.</summary>
        public string MaskInput
        {
            get { return mMaskInput; }
            set
            {
                mMaskInput = value;
                mPicker.CustomFormat = value.Contains("t") ? value : value.Replace('h', 'H');
            }
        }

        public ButtonDisplayStyle DropDownButtonDisplayStyle { get; set; }
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
        public string FormatString { get; set; }
        public bool Nullable { get; set; }

        /// <summary>Focuses the time box.</summary>
        public new bool Focus()
        {
            return mPicker.Focus();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void AddButton(DropDownEditorButton button)
        {
            UltraDropDownButton arrow = new UltraDropDownButton();
            arrow.Dock = DockStyle.Right;
            arrow.Width = 18;
            arrow.Click += delegate
            {
                if (BeforeEditorButtonDropDown != null)
                    BeforeEditorButtonDropDown(this, new BeforeEditorButtonDropDownEventArgs());
                button.Popup.Show(this);
            };
            Controls.Add(arrow);
        }
    }
}
