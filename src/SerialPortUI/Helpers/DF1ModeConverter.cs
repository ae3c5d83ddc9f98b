/*
 * Converts a DF1 mode to a position in a five-entry list and back. RadioModem and Auto take the
 * two positions right after HDMaster whatever their own enum values are, and other modes use their
 * enum value as the position.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Data;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using RA.CCW.Micro800.Globalization;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SerialPortUI.Helpers
{
    class DF1ModeConverter : ObservableCollection<string>, IValueConverter
    {
        public DF1ModeConverter()
        {
            this.Add(PresentationAndUIRes.DF1DriverDF1ModePointToPoint);
            this.Add(PresentationAndUIRes.DF1DriverDF1ModeHDSlave);
            this.Add(PresentationAndUIRes.DF1DriverDF1ModeHDMaster);
            this.Add(PresentationAndUIRes.DF1DriverDF1ModeRadioModem);
            this.Add(PresentationAndUIRes.DF1DriverDF1ModeAuto);
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (null == value)
            {
                return null;
            }
            // The bound value must unbox as int. RadioModem becomes HDMaster + 1 and Auto becomes
            // HDMaster + 2, which follows their order after HDMaster in the constructor's list.
            switch ((int)value)
            {
                case (int)DF1ComDriverObject.eDF1Mode.RadioModem:
                    return (int)DF1ComDriverObject.eDF1Mode.HDMaster + 1;
                case (int)DF1ComDriverObject.eDF1Mode.Auto:
                    return (int)DF1ComDriverObject.eDF1Mode.HDMaster + 2;
                default:
                    return (int)value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (null == value)
            {
                return null;
            }
            switch ((int)value)
            {
                case (int)DF1ComDriverObject.eDF1Mode.HDMaster + 1:
                    return DF1ComDriverObject.eDF1Mode.RadioModem;
                case (int)DF1ComDriverObject.eDF1Mode.HDMaster + 2:
                    return DF1ComDriverObject.eDF1Mode.Auto;
                default:
                    // Any other position is cast straight to eDF1Mode with no range check.
                    return (DF1ComDriverObject.eDF1Mode)value;
            }
        }
    }
}
