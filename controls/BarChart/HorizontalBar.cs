using System.Windows.Controls;

namespace RA.CCW.CustomControls.BarChart
{
    /// <summary>
    /// A horizontal bar that fills the part Value of Maximum.
    /// </summary>
    public class HorizontalBar : ProgressBar
    {
    }
}
