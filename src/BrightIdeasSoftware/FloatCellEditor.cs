using System;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// A cell editor that can be used to edit a floating point value.
    /// </summary>
    internal class FloatCellEditor : NumericUpDown
    {
        public FloatCellEditor() {
            this.DecimalPlaces = 2;
            this.Minimum = -9999999;
            this.Maximum = 9999999;
        }

        /// <summary>
        /// The current value of the control
        /// </summary>
        public double Value {
            // Hides the decimal Value with a double; a value outside Minimum and Maximum makes the
            // base setter throw ArgumentOutOfRangeException.
            get { return Convert.ToDouble(base.Value); }
            set { base.Value = Convert.ToDecimal(value); }
        }
    }
}
