using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace RA.CCW.CustomControls.DNetScanNodeControl
{
    /// <summary>
    /// One DeviceNet node cell: its address on a background that tells its scan status.
    /// </summary>
    public class DNetScanNodeControl : Border
    {
        public static readonly DependencyProperty StatusBrushProperty = DependencyProperty.Register("StatusBrush", typeof(Brush), typeof(DNetScanNodeControl),
            new PropertyMetadata(Brushes.White, (d, e) => ((DNetScanNodeControl)d).Background = (Brush)e.NewValue));

        public DNetScanNodeControl()
        {
            Width = 22;
            Height = 16;
            Margin = new Thickness(1);
            BorderBrush = Brushes.Gray;
            BorderThickness = new Thickness(1);
            Background = StatusBrush;
        }

        public Brush StatusBrush { get { return (Brush)GetValue(StatusBrushProperty); } set { SetValue(StatusBrushProperty, value); } }
    }

    /// <summary>
    /// The map of the 64 DeviceNet node addresses.
    /// </summary>
    public class DNetScanNodesViewCtrl : ItemsControl
    {
        public DNetScanNodesViewCtrl()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
        }
    }
}
