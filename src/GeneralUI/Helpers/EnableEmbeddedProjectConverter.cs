/*
 * Passes a boolean through unchanged for enable bindings, turning null into false.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.GeneralUI.Helpers
{
    /// <summary>
    /// A converter for enable based on embedded project presence.
    /// </summary>
    public class EnableEmbeddedProjectConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null gives false, so a missing value disables the control.
            return value ?? false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
