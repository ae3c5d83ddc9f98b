/*
 * Converts the Modbus serial media setting to a position in a three-entry list and back, computing
 * the positions from the eMedia values. ConvertBack uses the same expressions, so a round trip
 * returns the stored medium.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Data;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using RA.CCW.Micro800.Globalization;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SerialPortUI.Helpers
{
    class MediaConverter : ObservableCollection<string>, IValueConverter
    {
        public MediaConverter()
        {
            this.Add(PresentationAndUIRes.ModbusDriverMediaRS2323WireRangeValue);
            this.Add(PresentationAndUIRes.ModbusDriverRS232RtsCtsRangeValue);
            this.Add(PresentationAndUIRes.ModbusDriverRS4853WireRangeValue); 
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (null == value)
            {
                return null;
            }

            // The bound value must be a boxed byte. Rs232 maps to Rs232 - 1, RS232_rts_cts to the
            // value of Rs232, and RS485 to RS485 - 3. Unknown media show at Rs232's position.
            switch ((byte)value)
            {
                case (int)ModbusSerialLinkObject.eMedia.Rs232:
                    return (int)ModbusSerialLinkObject.eMedia.Rs232 - 1;
                case (int)ModbusSerialLinkObject.eMedia.RS232_rts_cts:
                    return (int)ModbusSerialLinkObject.eMedia.Rs232 + 1 - 1;
                case (int)ModbusSerialLinkObject.eMedia.RS485:
                    return (int)ModbusSerialLinkObject.eMedia.RS485 - 3;
                default:
                    return (int)ModbusSerialLinkObject.eMedia.Rs232 - 1;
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
                // These case labels repeat Convert's expressions and must stay distinct, since the
                // compiler rejects duplicate constant labels. Any other position returns Rs232.
                case (int)ModbusSerialLinkObject.eMedia.Rs232 - 1:
                    return ModbusSerialLinkObject.eMedia.Rs232;
                case (int)ModbusSerialLinkObject.eMedia.Rs232 + 1 - 1:
                    return ModbusSerialLinkObject.eMedia.RS232_rts_cts;
                case (int)ModbusSerialLinkObject.eMedia.RS485 - 3:
                    return ModbusSerialLinkObject.eMedia.RS485;
                default:
                    return ModbusSerialLinkObject.eMedia.Rs232;
            }
        }
    }
}
