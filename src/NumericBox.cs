using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolveTo
{
    /// <summary>
    /// A text box for a number. Text that is not a number is refused when the user leaves the box:
    /// ErrorMsg is shown and Value keeps the last good number.
    /// </summary>
    public class NumericBox : TextBox
    {
        private double _value;

        public int DecimalPlaces { get; set; }

        public string ErrorMsg { get; set; }

        /// <summary>
        /// The number in the box, written with DecimalPlaces decimals when it is set.
        /// </summary>
        public double Value
        {
            get
            {
                return (_value);
            }
            set
            {
                _value = value;
                Text = value.ToString("F" + DecimalPlaces);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            double value;
            if (double.TryParse(Text, out value))
            {
                _value = value;
            }
            base.OnTextChanged(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            double value;
            if (!double.TryParse(Text, out value))
            {
                MessageBox.Show(ErrorMsg);
                e.Cancel = true;
            }
            base.OnValidating(e);
        }
    }
}
