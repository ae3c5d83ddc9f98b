using System.Windows.Controls;

namespace RA.CCW.CustomControls
{
    /// <summary>
    /// A combo box whose text can also be typed.
    /// </summary>
    public class EditableComboBox : ComboBox
    {
        public EditableComboBox()
        {
            IsEditable = true;
        }
    }
}
