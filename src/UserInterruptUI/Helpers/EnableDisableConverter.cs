/*
 * WPF converter that yields true for any non-null value and false for null.
 */
using System;
using System.Windows.Data;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.UserInterruptUI.Helpers
{
    internal class EnableDisableConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Always returns null, so no value flows back to the binding source.
            return null;
        }
    }
}
