/*
 * Keeps an IntegerBox and a property descriptor in step in both directions. UpdateDisplay copies
 * the descriptor's type, range, value and read-only state into the box while the updating flag is
 * raised. IntegerBox_ValueChanged acts only on changes made outside UpdateDisplay: it converts the
 * box's decimal to the descriptor's raw type, checks it, raises ValueChanged and then commits.
 * ShowValidity alone paints the box and its tool tip, and both ErrorMessage and IsValueValid call
 * it.
 */
namespace RA.CCW.UI.Framework
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// Lets the user edit a whole-number property in an IntegerBox. When IsVerifyValue is set, a value is
    /// written to the descriptor only while it is valid; an invalid value is shown with InvalidBackColor and
    /// ErrorMessage as tool tip. The check is the range of the box, or, with IsVerificationExternal, the
    /// listeners of ValueChanged, which set IsValueValid and ErrorMessage before the value is written.
    /// </summary>
    public class LabeledIntegerBoxMgr : LabeledControlMgr
    {
        private IntegerBox integerBox;
        /// <summary>
        /// The back color the box had when it was assigned; ShowValidity restores it whenever the
        /// value is valid.
        /// </summary>
        private Color validBackColor;
        private bool isValueValid = true;
        private string errorMessage = string.Empty;
        /// <summary>
        /// True while UpdateDisplay writes into the box, so IntegerBox_ValueChanged ignores those
        /// changes instead of sending the descriptor's own value back through CommitValue.
        /// </summary>
        private bool updating;

        public LabeledIntegerBoxMgr()
        {
            InvalidBackColor = Color.Red;
        }

        public LabeledIntegerBoxMgr(IContainer container)
            : base(container)
        {
            InvalidBackColor = Color.Red;
        }

        public IntegerBox IntegerBox
        {
            get
            {
                return integerBox;
            }

            set
            {
                // Detaching from the previous box keeps its edits from still reaching the
                // descriptor after it is replaced.
                if (integerBox != null)
                {
                    integerBox.ValueChanged -= IntegerBox_ValueChanged;
                }

                integerBox = value;
                if (integerBox != null)
                {
                    validBackColor = integerBox.BackColor;
                    integerBox.ValueChanged += IntegerBox_ValueChanged;
                }

                // Fills the new box at once; this does nothing while PropDesc is null.
                UpdateDisplay();
            }
        }

        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }

            set
            {
                // Null is stored as empty, which ShowValidity treats as no message, so no tool tip
                // is set.
                errorMessage = value ?? string.Empty;
                ShowValidity();
            }
        }

        public ToolTip ErrorMessageToolTip { get; set; }

        public Color InvalidBackColor { get; set; }

        /// <summary>
        /// Whether a value is checked before it is written.
        /// </summary>
        public bool IsVerifyValue { get; set; }

        /// <summary>
        /// Whether the check is done by the listeners of ValueChanged (they set IsValueValid).
        /// </summary>
        public bool IsVerificationExternal { get; set; }

        public bool IsValueValid
        {
            get
            {
                return isValueValid;
            }

            set
            {
                isValueValid = value;
                ShowValidity();
            }
        }

        /// <summary>
        /// Where the error tool tip is shown, relative to the box.
        /// </summary>
        public Point ToolTipLocation { get; set; }

        public override object Value
        {
            get
            {
                if (integerBox == null)
                {
                    return CurrentValue;
                }

                // Reads the box rather than the descriptor, so listeners of ValueChanged see an
                // edit before it is committed.
                return ToRawValue(integerBox.Value);
            }
        }

        protected override void UpdateDisplay()
        {
            if (integerBox == null || PropDesc == null)
            {
                return;
            }

            updating = true;
            try
            {
                integerBox.ValueType = PropDesc.RawValueType;
                // The range is copied only for a Continuous descriptor with Minimum <= Maximum;
                // for example, Minimum 10 and Maximum 5 leave the box's limits as they were.
                if (PropDesc.ValueRangeType == RangeType.Continuous && PropDesc.Minimum <= PropDesc.Maximum)
                {
                    integerBox.Minimum = PropDesc.Minimum;
                    integerBox.Maximum = PropDesc.Maximum;
                }

                object current = CurrentValue;
                if (current != null)
                {
                    // A null value leaves the box's previous number in place; an Int16 of 42
                    // becomes 42m.
                    integerBox.Value = Convert.ToDecimal(current, CultureInfo.InvariantCulture);
                }

                integerBox.ReadOnly = PropDesc.IsReadOnly;
            }
            finally
            {
                updating = false;
            }
        }

        /// <summary>
        /// Converts to the descriptor's raw type, or to the box's ValueType without a descriptor.
        /// For Int16, 300m becomes (short)300, while 40000m overflows and comes back unchanged as a
        /// decimal.
        /// </summary>
        private object ToRawValue(decimal number)
        {
            Type type = PropDesc != null ? PropDesc.RawValueType : integerBox.ValueType;
            if (type == null || type == typeof(decimal))
            {
                return number;
            }

            try
            {
                return Convert.ChangeType(number, type, CultureInfo.InvariantCulture);
            }
            catch (OverflowException)
            {
                return number;
            }
        }

        private void IntegerBox_ValueChanged(object sender, EventArgs e)
        {
            // Skips changes written by UpdateDisplay and edits made before a descriptor is set.
            if (updating || PropDesc == null)
            {
                return;
            }

            object value = Value;
            if (IsVerifyValue && !IsVerificationExternal)
            {
                // Valid means inside the box's range and converted to the raw type: a decimal left
                // for a non-decimal raw type is the overflow case of ToRawValue.
                IsValueValid = integerBox.IsInRange && !(value is decimal && PropDesc.RawValueType != null && PropDesc.RawValueType != typeof(decimal));
            }

            // Listeners are told before the commit; with IsVerificationExternal they set
            // IsValueValid here, and that result decides the commit just below.
            OnValueChanged(new ValueChangedEventArgs(new PropValue(PropDesc, Index, value)));
            if (!IsVerifyValue || IsValueValid)
            {
                // CommitValue skips a read-only descriptor; a write through a descriptor with an
                // owner comes back through the base class, which calls UpdateDisplay and raises
                // ValueChanged again.
                CommitValue(value);
            }
        }

        private void ShowValidity()
        {
            if (integerBox == null)
            {
                return;
            }

            integerBox.BackColor = isValueValid ? validBackColor : InvalidBackColor;
            if (ErrorMessageToolTip != null)
            {
                // The tip is cleared when the value is valid or there is no message; it pops up at
                // once only while the box has focus, at ToolTipLocation relative to the box.
                string tip = isValueValid || errorMessage.Length == 0 ? null : errorMessage;
                ErrorMessageToolTip.SetToolTip(integerBox, tip);
                if (tip != null && integerBox.Focused)
                {
                    ErrorMessageToolTip.Show(tip, integerBox, ToolTipLocation);
                }
            }
        }
    }
}
