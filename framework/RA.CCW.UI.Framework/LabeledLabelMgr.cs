/*
 * Shows a descriptor's value as text in a second label beside the caption; UpdateDisplay runs when
 * the base reports a change and when ValueLabel is set.
 */
namespace RA.CCW.UI.Framework
{
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Shows a read-only value in a label.
    /// </summary>
    public class LabeledLabelMgr : LabeledControlMgr
    {
        private Label valueLabel;

        public LabeledLabelMgr()
        {
        }

        public LabeledLabelMgr(IContainer container)
            : base(container)
        {
        }

        public Label ValueLabel
        {
            get
            {
                return valueLabel;
            }

            set
            {
                valueLabel = value;
                UpdateDisplay();
            }
        }

        protected override void UpdateDisplay()
        {
            if (valueLabel != null && PropDesc != null)
            {
                // A null value shows as empty text, passed through PostProcessDisplay when one is
                // set.
                valueLabel.Text = DisplayText(CurrentValue);
            }
        }
    }
}
