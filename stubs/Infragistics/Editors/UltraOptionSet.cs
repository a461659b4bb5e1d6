// Stand-in for the Infragistics controls: Infragistics.Win.UltraWinEditors.UltraOptionSet, a group
// of radio buttons, one per item.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>The buttons are laid out in a row when ItemSpacingHorizontal is set, else in a
    /// column. Each is labelled with its item's DisplayText, or DataValue when that is empty.</summary>
    public class UltraOptionSet : Panel, ISupportInitialize
    {
        readonly ValueListItemsCollection mItems = new ValueListItemsCollection();
        UIElementBorderStyle mBorderStyle;
        int mCheckedIndex = -1;
        int mItemSpacingVertical, mItemSpacingHorizontal;
        bool bUseMnemonics = true;

        public UltraOptionSet()
        {
            mItems.Changed += delegate { BuildButtons(); };
        }

        /// <summary>Raised when the checked item changes, by the user or by code.</summary>
        public event EventHandler ValueChanged;

        public ValueListItemsCollection Items
        {
            get { return mItems; }
        }

        /// <summary>The index of the checked item; -1 for none.</summary>
        public int CheckedIndex
        {
            get { return mCheckedIndex; }
            set
            {
                if (value == mCheckedIndex)
                    return;
                mCheckedIndex = value;
                for (int i = 0; i < Controls.Count; i++)
                    ((RadioButton)Controls[i]).Checked = i == value;
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>The checked item's DataValue; setting checks the first item whose DataValue
        /// equals the value, or none.</summary>
        public object Value
        {
            get { return mCheckedIndex < 0 ? null : mItems[mCheckedIndex].DataValue; }
            set
            {
                int index = -1;
                for (int i = 0; i < mItems.Count && index < 0; i++)
                    if (Equals(mItems[i].DataValue, value))
                        index = i;
                CheckedIndex = index;
            }
        }

        /// <summary>Any border but None is drawn as a single line.</summary>
        public new UIElementBorderStyle BorderStyle
        {
            get { return mBorderStyle; }
            set
            {
                mBorderStyle = value;
                base.BorderStyle = UltraPanel.ToBorderStyle(value);
            }
        }

        public Appearance ItemAppearance { get; set; }

        public int ItemSpacingVertical
        {
            get { return mItemSpacingVertical; }
            set { mItemSpacingVertical = value; BuildButtons(); }
        }

        public int ItemSpacingHorizontal
        {
            get { return mItemSpacingHorizontal; }
            set { mItemSpacingHorizontal = value; BuildButtons(); }
        }

        /// <summary>An '&amp;' in a label marks its access key.</summary>
        public bool UseMnemonics
        {
            get { return bUseMnemonics; }
            set { bUseMnemonics = value; BuildButtons(); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        void BuildButtons()
        {
            if (mCheckedIndex >= mItems.Count)
                mCheckedIndex = -1;
            while (Controls.Count > 0)
                Controls[0].Dispose();
            for (int i = 0; i < mItems.Count; i++)
            {
                RadioButton button = new RadioButton();
                button.Text = mItems[i].ToString();
                button.UseMnemonic = bUseMnemonics;
                button.Checked = i == mCheckedIndex;
                int index = i;
                button.CheckedChanged += delegate
                {
                    if (button.Checked)
                        CheckedIndex = index;
                };
                Controls.Add(button);
            }
        }

        /// <summary>Gives each button an equal share of the client area, less the spacing between them.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int count = Controls.Count;
            bool inRow = mItemSpacingHorizontal > 0;
            int spacing = inRow ? mItemSpacingHorizontal : mItemSpacingVertical;
            int share = ((inRow ? ClientSize.Width : ClientSize.Height) - (count - 1) * spacing) / Math.Max(1, count);
            for (int i = 0; i < count; i++)
                if (inRow)
                    Controls[i].SetBounds(i * (share + spacing), 0, share, ClientSize.Height);
                else
                    Controls[i].SetBounds(0, i * (share + spacing), ClientSize.Width, share);
        }
    }
}
