/*
 * One-way binding converter that strips bracketed, quoted and parenthesized segments from an
 * interrupt type label.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.UserInterruptUI.Helpers
{
    public class SelectedInterruptTypeGroupConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var selectedInterruptValue = value as string;
                // Each pattern is greedy, so "Periodic (STI)" becomes "Periodic " with the
                // trailing space kept; non-string values pass through unchanged.
                return selectedInterruptValue != null ? Regex.Replace(selectedInterruptValue, @"(\[.*\])|("".*"")|('.*')|(\(.*\))", string.Empty) : value;
            }
            catch (Exception)
            {
                // A regex failure yields false rather than a string.
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
