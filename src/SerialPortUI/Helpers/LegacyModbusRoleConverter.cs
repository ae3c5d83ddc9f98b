/*
 * Serves as both the list of localized Modbus role names and the converter between a role and its
 * position in that list, so a selector bound to it can show the names and map the chosen index
 * back to a role.
 */
using System;
using System.Windows.Data;

using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using RA.CCW.Micro800.Globalization;
using System.Collections.ObjectModel;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SerialPortUI.Helpers
{
    class LegacyModbusRoleConverter : ObservableCollection<String>, IValueConverter
    {
        public LegacyModbusRoleConverter()
        {
            // Order matters: positions 0, 1 and 2 here must match the cases in ConvertBack, which
            // turns a selected index back into a role.
            this.Add(PresentationAndUIRes.ModbusDriverEModbusRoleModbusMasterRangeValue);
            this.Add(PresentationAndUIRes.ModbusDriverEModbusRoleModbusSlaveRangeValue);
            this.Add(PresentationAndUIRes.ModbusDriverEModbusRoleHybridModeRangeValue);
        }
        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns the role's underlying value as an int, used directly as the list position.
            return (int)((ModbusSerialLinkObject.eModbusRole)value);
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
             switch ((int)value)
             {
                 case 0:
                     return ModbusSerialLinkObject.eModbusRole.ModbusMaster;
                 
                 case 1:
                     return ModbusSerialLinkObject.eModbusRole.ModbusSlave;

                 case 2:
                     return ModbusSerialLinkObject.eModbusRole.HybridMode;

                 // Any index outside 0 to 2, such as -1, falls back to ModbusMaster.
                 default:
                     return ModbusSerialLinkObject.eModbusRole.ModbusMaster;
             }

        }
        #endregion

    }
}
