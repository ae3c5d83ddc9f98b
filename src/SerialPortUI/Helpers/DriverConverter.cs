/*
 * Builds the list of serial communication drivers offered for the connected controller and
 * converts between a stored driver and its position in that list. The list is fixed at
 * construction from the firmware major revision, DNP3 support and design mode. Convert and
 * ConvertBack read the same DeviceInfo and SuperTDB singletons on every call to choose among three
 * position tables, so those singletons must report the same values for the positions to line up
 * with the strings. Drivers or positions that no table knows fall back to ASCII at position 0.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
using RA.CCW.Micro800.Globalization;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SerialPortUI.Helpers
{
    class DriverConverter : ObservableCollection<string>, IValueConverter
    {
        public DriverConverter()
        {
            this.Add(PresentationAndUIRes.SerialPortEComDriverASCIIRangeValue);

            // In the designer the device-dependent Modbus RTU and DF1 entries are skipped, leaving
            // ASCII, a possible DNP3 entry and Shutdown.
            if (!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                // Firmware newer than major revision 1 lists Modbus RTU before DF1, as Convert's
                // tables do; revision 1 has no Modbus RTU (ASCII, DF1, Shutdown).
                if (DeviceInfo.Instance.Controller.FWOSRevision.MajorRev > 1)
                {
                    this.Add(PresentationAndUIRes.SerialPortEComDriverModbusRtuRangeValue);
                }
                this.Add(PresentationAndUIRes.SerialPortEComDriverDF1RangeValue);
            }

            // DNP3 needs both support reported by SuperTDB and a major revision above 1. It then
            // sits between DF1 and Shutdown, giving the five-entry layout.
            if (SuperTDB.Instance.IsDNP3Supported && DeviceInfo.Instance.Controller.FWOSRevision.MajorRev > 1)
            {
                this.Add(PresentationAndUIRes.SerialPortEComDriverDNP3RangeValue);
            }
            // Shutdown is added last unconditionally, so it takes the final position in every
            // layout.
            this.Add(PresentationAndUIRes.SerialPortEComDriverShutdownRangeValue);//For shutdown driver
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (null == value)
            {
                return null;
            }

            // Revision 1 uses the three-entry table: ASCII 0, DF1 1, Shutdown 2. ModbusRTU and
            // DNP3Serial fall to the default and show as ASCII.
            if (DeviceInfo.Instance.Controller.FWOSRevision.MajorRev == 1)
            {
                switch ((int)value)
                {
                    case (int)SerialPortObject.eComDriver.DF1:
                        return 1;
                    case (int)SerialPortObject.eComDriver.Shutdown:
                        return 2;
                    default:
                        return 0;
                }
            }

            // With DNP3 support the table has five entries, for example DNP3Serial at 3 and
            // Shutdown at 4. Without it, Shutdown moves up to 3.
            if (SuperTDB.Instance.IsDNP3Supported)
            {
                switch ((int)value)
                {
                    case (int)SerialPortObject.eComDriver.ASCII:
                        return 0;
                    case (int)SerialPortObject.eComDriver.ModbusRTU:
                        return 1;
                    case (int)SerialPortObject.eComDriver.DF1:
                        return 2;
                    case (int)SerialPortObject.eComDriver.DNP3Serial:
                        return 3;
                    case (int)SerialPortObject.eComDriver.Shutdown:
                        return 4;
                    default:
                        return 0;
                }
            }
            else
            {
                switch ((int)value)
                {
                    case (int)SerialPortObject.eComDriver.ASCII:
                        return 0;
                    case (int)SerialPortObject.eComDriver.ModbusRTU:
                        return 1;
                    case (int)SerialPortObject.eComDriver.DF1:
                        return 2;
                    case (int)SerialPortObject.eComDriver.Shutdown:
                        return 3;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Convert back to the communication driver, according to selected index
        /// </summary>
        /// <param name="value">The selected index</param>
        /// <param name="targetType">Type here is the communication driver type</param>
        /// <param name="parameter">No use here</param>
        /// <param name="culture">No use here</param>
        /// <returns>Return converted value</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Positions must arrive as boxed ints. A position beyond the current layout, such as
            // -1 for no selection, returns ASCII.
            if (null == value)
            {
                return null;
            }

            // Each branch mirrors the matching table in Convert, so the revision check and the
            // DNP3 check must stay in the same order in both methods.
            if (DeviceInfo.Instance.Controller.FWOSRevision.MajorRev == 1)
            {
                switch ((int)value)
                {
                    case 0:
                        return SerialPortObject.eComDriver.ASCII;
                    case 1:
                        return SerialPortObject.eComDriver.DF1;
                    case 2:
                        return SerialPortObject.eComDriver.Shutdown;
                    default:
                        return SerialPortObject.eComDriver.ASCII;
                }
            }

            if (SuperTDB.Instance.IsDNP3Supported)
            {
                switch ((int)value)
                {
                    case 0:
                        return SerialPortObject.eComDriver.ASCII;
                    case 1:
                        return SerialPortObject.eComDriver.ModbusRTU;
                    case 2:
                        return SerialPortObject.eComDriver.DF1;
                    case 3:
                        return SerialPortObject.eComDriver.DNP3Serial;
                    case 4:
                        return SerialPortObject.eComDriver.Shutdown;
                    default:
                        return SerialPortObject.eComDriver.ASCII;
                }
            }
            else
            {
                switch ((int)value)
                {
                    case 0:
                        return SerialPortObject.eComDriver.ASCII;
                    case 1:
                        return SerialPortObject.eComDriver.ModbusRTU;
                    case 2:
                        return SerialPortObject.eComDriver.DF1;
                    case 3:
                        return SerialPortObject.eComDriver.Shutdown;
                    default:
                        return SerialPortObject.eComDriver.ASCII;
                }
            }
        }
    }
}
