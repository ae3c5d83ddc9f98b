/*
 * Shows the allowed values of a property in a drop-down list and writes the user's pick back.
 * UpdateDisplay refills the list from PropDesc.GetAllowedValues and keeps that list in values, so
 * a list index maps straight to a value. Value and the commit handler both read values at the
 * combo box's SelectedIndex. Setting ComboBox moves the handler to the new box and refills it.
 */
namespace RA.CCW.UI.Framework
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Lets the user choose the value of a Set or Enum property in a drop-down list.
    /// </summary>
    public class LabeledComboBoxMgr : LabeledControlMgr
    {
        private ComboBox comboBox;
        /// <summary>
        /// Parallel to the combo box items: item i shows values[i].
        /// </summary>
        private IList<object> values = new List<object>();
        private bool updating;

        public LabeledComboBoxMgr()
        {
        }

        public LabeledComboBoxMgr(IContainer container)
            : base(container)
        {
        }

        public ComboBox ComboBox
        {
            get
            {
                return comboBox;
            }

            set
            {
                if (comboBox != null)
                {
                    // Unhooking the old box stops it from committing into this manager once it is
                    // replaced.
                    comboBox.SelectionChangeCommitted -= ComboBox_SelectionChangeCommitted;
                }

                comboBox = value;
                if (comboBox != null)
                {
                    // DropDownList forbids typed text, so the selection is always one of the
                    // values or none.
                    comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBox.SelectionChangeCommitted += ComboBox_SelectionChangeCommitted;
                }

                UpdateDisplay();
            }
        }

        public override object Value
        {
            get
            {
                if (comboBox != null && comboBox.SelectedIndex >= 0 && comboBox.SelectedIndex < values.Count)
                {
                    return values[comboBox.SelectedIndex];
                }

                // When nothing valid is selected, for example index -1 because the current value
                // is not allowed, the property's own value is returned.
                return CurrentValue;
            }
        }

        protected override void UpdateDisplay()
        {
            if (comboBox == null || PropDesc == null)
            {
                return;
            }

            updating = true;
            try
            {
                values = PropDesc.GetAllowedValues();
                object current = CurrentValue;
                comboBox.BeginUpdate();
                comboBox.Items.Clear();
                int selected = -1;
                for (int i = 0; i < values.Count; i++)
                {
                    comboBox.Items.Add(DisplayText(values[i]));
                    // When several values equal the current one, the last of them is selected.
                    if (Equals(values[i], current))
                    {
                        selected = i;
                    }
                }

                comboBox.EndUpdate();
                comboBox.SelectedIndex = selected;
                comboBox.Enabled = !PropDesc.IsReadOnly;
            }
            finally
            {
                updating = false;
            }
        }

        private void ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The bounds check guards against an index that no longer matches values.
            if (!updating && comboBox.SelectedIndex >= 0 && comboBox.SelectedIndex < values.Count)
            {
                CommitValue(values[comboBox.SelectedIndex]);
            }
        }
    }
}
