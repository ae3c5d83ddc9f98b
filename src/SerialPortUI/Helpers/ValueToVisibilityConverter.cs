using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SerialPortUI.Helpers
{
    /// <summary>
    /// Shows an element when the bound value is one of the comma-separated names of the parameter (enum member
    /// names, True/False, numbers), and collapses it otherwise.
    /// </summary>
    public class ValueToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool shown = value != null && parameter != null && parameter.ToString().Split(',').Select(n => n.Trim()).Any(name =>
                value.GetType().IsEnum ? Equals(Enum.Parse(value.GetType(), name), value) : string.Equals(value.ToString(), name, StringComparison.OrdinalIgnoreCase));
            return shown ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
