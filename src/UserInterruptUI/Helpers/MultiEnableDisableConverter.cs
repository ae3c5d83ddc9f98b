/*
 * Combines two bound values into an enabled state: false when the first value is null, otherwise
 * the second value as a bool.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.UserInterruptUI.Helpers
{
    class MultiEnableDisableConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                object selectedProgram = values[0];
                bool isApplyEnabled = (bool)values[1];

                return selectedProgram == null ? false : isApplyEnabled;
            }
            catch (Exception)
            {
                // Fewer than two values, or a second value that is not a bool, lands here and also
                // gives false.
                return false;
            }
 
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
           
        }
    }
}
