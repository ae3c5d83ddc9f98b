/*
 * Formats a DateTime for display as its long date or its 24-hour time, chosen by a string
 * converter parameter and using the current thread's culture rather than the one WPF passes in.
 * Any other value or parameter yields the not-available text.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Data;
using RA.CCW.Micro800.Globalization;


namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.RealTimeClockUI
{
    public class DateAndTimeFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            culture = Thread.CurrentThread.CurrentCulture;

            if (value != null && value is DateTime && parameter is string)
            {
                // Matching ignores case, so "Date" or "TIME" also select a format; any other
                // string falls through to the not-available text.
                if (parameter != null && parameter.ToString().ToLower().Equals("date", StringComparison.OrdinalIgnoreCase))
                    return ((DateTime)value).ToString("D", culture);

                if (parameter != null && parameter.ToString().ToLower().Equals("time", StringComparison.OrdinalIgnoreCase))
                    return ((DateTime)value).ToString("HH:mm:ss", culture);

                return PresentationAndUIRes.NotAvailableContent;
            }
            return PresentationAndUIRes.NotAvailableContent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            culture = Thread.CurrentThread.CurrentCulture;
            // Nothing is parsed back from the view.
            return null;
        }
    }
}
