using System.Windows.Controls;

namespace RA.CCW.CustomControls
{
    /// <summary>
    /// A slider that shows its value as a whole number in its tool tip while it is dragged.
    /// </summary>
    public class FormattedSlider : Slider
    {
        public FormattedSlider()
        {
            IsSnapToTickEnabled = true;
            AutoToolTipPlacement = System.Windows.Controls.Primitives.AutoToolTipPlacement.TopLeft;
            AutoToolTipPrecision = 0;
        }
    }
}
