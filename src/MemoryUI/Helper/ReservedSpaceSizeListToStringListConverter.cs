/*
 * Turns a list of unsigned sizes into display strings for one-way WPF binding. Each number is
 * followed by a space and the localized bytes caption. Converting back always returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

using RA.CCW.Micro800.Globalization;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MemoryUI.Helper
{
    [ValueConversion(typeof(List<uint>), typeof(List<string>))]
    public class ReservedSpaceSizeListToStringListConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                // The result is a deferred IEnumerable<string>, not a List, and is built only when
                // the binding enumerates it. A value that is not a List<uint> makes the cast
                // throw.
                return ((List<uint>)value).Select(x => x + " " + PresentationAndUIRes.MemoryCtrlBytesCaption);
            }
            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
