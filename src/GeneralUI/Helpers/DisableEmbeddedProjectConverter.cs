/*
 * Inverts a boolean so that a control is enabled only when the bound flag is false. A null value
 * gives false, which disables the control.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.GeneralUI.Helpers
{
    /// <summary>
    /// A converter for enable based on embedded project presence.
    /// </summary>
    public class DisableEmbeddedProjectConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A missing value disables the control instead of enabling it.
            if (null == value)
            {
                return false;
            }

            return !((bool)value);
        }

        /// <summary>
        /// Expects a boolean; any other value makes the cast throw.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !((bool)value);
        }
    }
}
