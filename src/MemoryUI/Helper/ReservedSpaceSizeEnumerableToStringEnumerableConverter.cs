/*
 * WPF value converter between reservation-size values and display strings made of a byte count
 * plus the localized bytes caption, mapping both ways through
 * RmdConst.PredefinedRMCMemoryReservationSize.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using RA.CCW.RunModeDownload;
using TorvaZa.GarriTia.InfoModelBase;
using Res = RA.CCW.Micro800.Globalization.PresentationAndUIRes;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MemoryUI.Helper
{
    [ValueConversion(typeof(IEnumerable<RMCReserveSpaceSize>), typeof(IEnumerable<string>))]
    public class ReservedSpaceSizeEnumerableToStringEnumerableConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                var reservedSpaceSizes = (IEnumerable<RMCReserveSpaceSize>)value;
                // Select is lazy, so each lookup runs only when the returned sequence is
                // enumerated.
                return reservedSpaceSizes.Select(x => RmdConst.PredefinedRMCMemoryReservationSize[x] + " " + Res.MemoryCtrlBytesCaption);
            }

            return null;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                var reservedSpaceSizes = (IEnumerable<string>)value;
                // Strips the caption, parses the rest as UInt32 and returns the key of the first
                // entry with that value; a number with no matching entry yields the default key,
                // and non-numeric text throws when enumerated.
                return reservedSpaceSizes.Select(x => RmdConst.PredefinedRMCMemoryReservationSize.FirstOrDefault(y => y.Value == System.Convert.ToUInt32(x.Replace(" " + Res.MemoryCtrlBytesCaption, ""))).Key);
            }
            return null;
        }
    }
}
