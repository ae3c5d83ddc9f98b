using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace RA.CCW.CustomControls.MeshChart
{
    /// <summary>
    /// A line chart of Values drawn over a grid mesh.
    /// </summary>
    public class MeshChartControl : FrameworkElement
    {
        public static readonly DependencyProperty ValuesProperty = DependencyProperty.Register("Values", typeof(IEnumerable<double>), typeof(MeshChartControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public IEnumerable<double> Values { get { return (IEnumerable<double>)GetValue(ValuesProperty); } set { SetValue(ValuesProperty, value); } }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var gridPen = new Pen(Brushes.LightGray, 1);
            for (int i = 0; i <= 10; i++)
            {
                drawingContext.DrawLine(gridPen, new Point(ActualWidth * i / 10, 0), new Point(ActualWidth * i / 10, ActualHeight));
                drawingContext.DrawLine(gridPen, new Point(0, ActualHeight * i / 10), new Point(ActualWidth, ActualHeight * i / 10));
            }
            double[] values = Values == null ? new double[0] : Values.ToArray();
            double max = values.Length > 0 ? values.Max() : 0;
            var linePen = new Pen(Brushes.SteelBlue, 1.5);
            for (int i = 1; i < values.Length && max > 0; i++)
            {
                drawingContext.DrawLine(linePen,
                    new Point(ActualWidth * (i - 1) / (values.Length - 1), ActualHeight * (1 - values[i - 1] / max)),
                    new Point(ActualWidth * i / (values.Length - 1), ActualHeight * (1 - values[i] / max)));
            }
        }
    }
}
