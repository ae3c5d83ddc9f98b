using System;
using System.Windows;
using System.Windows.Media;

namespace RA.CCW.CustomControls.PieChart
{
    /// <summary>
    /// A pie that shows the part Value of Maximum as a filled slice.
    /// </summary>
    public class PieChart : FrameworkElement
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(PieChart),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(PieChart),
            new FrameworkPropertyMetadata(100.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double Value { get { return (double)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public double Maximum { get { return (double)GetValue(MaximumProperty); } set { SetValue(MaximumProperty, value); } }

        protected override void OnRender(DrawingContext drawingContext)
        {
            double radius = Math.Min(ActualWidth, ActualHeight) / 2;
            var center = new Point(ActualWidth / 2, ActualHeight / 2);
            drawingContext.DrawEllipse(Brushes.LightGray, new Pen(Brushes.Gray, 1), center, radius, radius);
            double part = Maximum > 0 ? Math.Max(0, Math.Min(1, Value / Maximum)) : 0;
            if (part >= 1)
            {
                drawingContext.DrawEllipse(Brushes.SteelBlue, null, center, radius, radius);
            }
            else if (part > 0)
            {
                double angle = part * 2 * Math.PI;
                var start = new Point(center.X, center.Y - radius);
                var end = new Point(center.X + radius * Math.Sin(angle), center.Y - radius * Math.Cos(angle));
                var figure = new PathFigure { StartPoint = center, IsClosed = true };
                figure.Segments.Add(new LineSegment(start, false));
                figure.Segments.Add(new ArcSegment(end, new Size(radius, radius), 0, part > 0.5, SweepDirection.Clockwise, false));
                drawingContext.DrawGeometry(Brushes.SteelBlue, null, new PathGeometry(new[] { figure }));
            }
        }
    }
}
