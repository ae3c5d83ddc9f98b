/*
 * Converts a reserved-space size between its enum value and a display string. The string is the
 * byte count from the predefined size table followed by the localized bytes caption.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using TorvaZa.GarriTia.InfoModelBase;
using RA.CCW.RunModeDownload;
using RA.CCW.Micro800.Globalization;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MemoryUI.Helper
{
    [ValueConversion(typeof(RMCReserveSpaceSize), typeof(string))]
    public class ReservedSpaceSizeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                var sizeVal = (RMCReserveSpaceSize)value;
                // For example, a size mapped to 4096 would show as "4096" plus a space plus the
                // caption.
                return RmdConst.PredefinedRMCMemoryReservationSize[sizeVal] + " " + PresentationAndUIRes.MemoryCtrlBytesCaption;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                var sizeStr = (string)value;
                // The caption is removed again so that only the number is left; ToUInt32 throws if
                // the remaining text is not a number.
                var bytes = System.Convert.ToUInt32(sizeStr.Replace(" " + PresentationAndUIRes.MemoryCtrlBytesCaption, ""));
                // This is a reverse lookup that finds the first size whose byte count equals the
                // parsed value.
                return RmdConst.PredefinedRMCMemoryReservationSize.Where(x => x.Value == bytes).FirstOrDefault().Key;
            }

            return null;
        }
    }
}
