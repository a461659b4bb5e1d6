// Stand-in for the Infragistics controls: Infragistics.Win.UltraWinEditors.UltraNumericEditor, a
// spin box over NumericUpDown whose values are passed as objects.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraNumericEditor : NumericUpDown
    {
        /// <summary>Takes any number; gives a decimal.</summary>
        public new object Value
        {
            get { return base.Value; }
            set { base.Value = Convert.ToDecimal(value); }
        }

        public object MinValue
        {
            get { return Minimum; }
            set { Minimum = Convert.ToDecimal(value); }
        }

        public object MaxValue
        {
            get { return Maximum; }
            set { Maximum = Convert.ToDecimal(value); }
        }

        public string MaskInput { get; set; }
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
    }
}
