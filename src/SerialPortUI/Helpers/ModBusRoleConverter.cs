/*
 * Converts a Modbus role to a list position and back, using the stored byte value itself as the
 * position.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Data;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using RA.CCW.Micro800.Globalization;
namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SerialPortUI.Helpers
{
    class ModBusRoleConverter : ObservableCollection<string>, IValueConverter
    {
        public ModBusRoleConverter()
        {
            this.Add(PresentationAndUIRes.ModbusDriverEModbusRoleModbusMasterRangeValue);
            this.Add(PresentationAndUIRes.ModbusDriverEModbusRoleModbusSlaveRangeValue);
            this.Add(PresentationAndUIRes.ModbusDriverEModbusRoleHybridModeRangeValue);
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (null == value)
            {
                return null;
            }
            // The value must be a boxed byte, and widening it to int keeps the number. Each role
            // therefore shows at the position equal to its value, which lines up with the Master,
            // Slave, Hybrid strings only if the roles are numbered in that order.
            return (int)(byte)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (null == value)
            {
                return null;
            }
            // Positions that are not one of the three role values, such as -1 for no selection,
            // return Master.
            switch ((int)value)
            {
                case (int)ModbusSerialLinkObject.eModbusRole.Master:
                    return ModbusSerialLinkObject.eModbusRole.Master;
                case (int)ModbusSerialLinkObject.eModbusRole.Slave:
                    return ModbusSerialLinkObject.eModbusRole.Slave;
                case (int)ModbusSerialLinkObject.eModbusRole.Hybrid:
                    return ModbusSerialLinkObject.eModbusRole.Hybrid;
                default:
                    return ModbusSerialLinkObject.eModbusRole.Master;
            }
        }
    }
}
