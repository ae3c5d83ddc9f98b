/*
 * Holds the baud rates from SerialPortObject.eBaudRate as display strings and converts between a
 * stored rate and its index in that array. A rate that is not found shows as index 0, and an
 * out-of-range index gives back the first rate.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Data;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SerialPortUI.Helpers
{
    class BaudRateConverter : ObservableCollection<string>, IValueConverter
    {
        public BaudRateConverter()
        {
            // Strings are added in array order, so each string's position equals the array index
            // that Convert returns and ConvertBack reads.
            foreach (uint baudrate in SerialPortObject.eBaudRate)
            {
                this.Add(baudrate.ToString());
            }
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int index = 0;

            if (value != null)
            {
                // The bound value must be a boxed uint. The loop keeps the last matching index,
                // and a rate not in the array leaves index 0.
                uint baudrate = (uint)value;

                for (int i = 0; i < SerialPortObject.eBaudRate.Length; i++)
                {
                    if (SerialPortObject.eBaudRate[i] == baudrate)
                        index = i;
                }
            }

            return index;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                int index = (int)value;
                // An index outside the array, such as -1 for no selection, falls through to the
                // first rate.
                if(index >= 0 && index < SerialPortObject.eBaudRate.Length)
                return SerialPortObject.eBaudRate[index];
            }

            return SerialPortObject.eBaudRate[0];
        }
    }
}
