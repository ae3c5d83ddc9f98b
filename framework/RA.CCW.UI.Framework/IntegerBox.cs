namespace RA.CCW.UI.Framework
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// A text box for a whole number from Minimum to Maximum. Only digits (and a leading minus sign when
    /// Minimum is negative) can be typed. While the text is no number yet (empty or "-"), the box shows
    /// IncompleteColor (if set) and Value keeps the last number.
    /// </summary>
    public class IntegerBox : TextBox
    {
        private decimal minimum = int.MinValue;
        private decimal maximum = int.MaxValue;
        private decimal value;
        private bool incomplete;
        private Color completeBackColor;
        private bool settingText;

        /// <summary>
        /// Raised when Value changes.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// When set, a Value outside new bounds is moved onto the nearest bound.
        /// </summary>
        public bool ClipIfBoundsBecomeInvalid { get; set; }

        /// <summary>
        /// The back colour while the text is no number; Color.Empty keeps the colour.
        /// </summary>
        public Color IncompleteColor { get; set; }

        public decimal Minimum
        {
            get
            {
                return minimum;
            }

            set
            {
                minimum = value;
                ClipToBounds();
            }
        }

        public decimal Maximum
        {
            get
            {
                return maximum;
            }

            set
            {
                maximum = value;
                ClipToBounds();
            }
        }

        public decimal Value
        {
            get
            {
                return value;
            }

            set
            {
                settingText = true;
                try
                {
                    Text = value.ToString(CultureInfo.InvariantCulture);
                }
                finally
                {
                    settingText = false;
                }

                SetValue(value);
            }
        }

        /// <summary>
        /// The integral type of the value edited (e.g. typeof(int)); null if not known.
        /// </summary>
        public Type ValueType { get; set; }

        /// <summary>
        /// Whether Value lies from Minimum to Maximum.
        /// </summary>
        public bool IsInRange
        {
            get { return value >= minimum && value <= maximum; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            bool minusAllowed = c == '-' && minimum < 0 && SelectionStart == 0 && !Text.Substring(SelectionLength).StartsWith("-", StringComparison.Ordinal);
            if (!char.IsControl(c) && !char.IsDigit(c) && !minusAllowed)
            {
                e.Handled = true;
            }

            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (settingText)
            {
                SetIncomplete(false);
                return;
            }

            decimal parsed;
            if (decimal.TryParse(Text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out parsed))
            {
                SetIncomplete(false);
                SetValue(parsed);
            }
            else
            {
                SetIncomplete(true);
            }
        }

        private void SetValue(decimal newValue)
        {
            if (value == newValue)
            {
                return;
            }

            value = newValue;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void SetIncomplete(bool isIncomplete)
        {
            if (isIncomplete == incomplete)
            {
                return;
            }

            incomplete = isIncomplete;
            if (IncompleteColor == Color.Empty)
            {
                return;
            }

            if (incomplete)
            {
                completeBackColor = BackColor;
                BackColor = IncompleteColor;
            }
            else
            {
                BackColor = completeBackColor;
            }
        }

        private void ClipToBounds()
        {
            if (ClipIfBoundsBecomeInvalid && minimum <= maximum && !IsInRange)
            {
                Value = Math.Min(Math.Max(value, minimum), maximum);
            }
        }
    }
}
