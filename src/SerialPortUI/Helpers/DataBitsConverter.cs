using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using RA.CCW.Micro800.Globalization;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SerialPortUI.Helpers
{
    class DataBitsConverter : ObservableCollection<string>, IValueConverter
    {
        /// <summary>
        /// Minimum DataBits value
        /// </summary>
        private const int DataBitsMinValue = 7;

        /// <summary>
        /// Items are listed in data-bit order starting at DataBitsMinValue, so index = bits - 7:
        /// position 0 is 7 bits and position 1 is 8 bits.
        /// </summary>
        public DataBitsConverter()
        {
            //The size of data in each character, 7 or 8 bits, you need to know the convert of index.
            this.Add(PresentationAndUIRes.SerialPortEDataBitsAsciiRangeValue);
            this.Add(PresentationAndUIRes.SerialPortEDataBits8BitRangeValue);
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (null == value)
            {
                return null;
            }

            // For example, 8 data bits gives 8 - 7 = 1. Out-of-range values fall back to position
            // 0, which is 7 bits.
            int intReturnValue = (int)value - DataBitsMinValue;

            //if not correct then use default value
            if (intReturnValue < 0 || intReturnValue >= Items.Count)
            {
                intReturnValue = 0;
            }

            // A string target gets the display text. Any other target gets the numeric index.
            if (targetType == typeof(string))
            {
                return Items[intReturnValue];
            }
            else
            {
                return intReturnValue;
            }
        }

        /// <summary>
        /// Converts the selected index and target type value to data model set type value
        /// </summary>
        /// <param name="value">The selected index</param>
        /// <param name="targetType">The display value target type</param>
        /// <param name="parameter">No use here</param>
        /// <param name="culture">No use here</param>
        /// <returns>The type of this return value is DataBits</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (null == value)
            {
                return null;
            }

            // Index 1 gives 1 + 7 = 8. A negative index such as -1 gives 6, which is below the
            // minimum and so becomes 7.
            int targetValue = (int)value + DataBitsMinValue;

            //if not correct then use default value
            if (targetValue < DataBitsMinValue || targetValue > 8)
            {
                targetValue = DataBitsMinValue;
            }

            return (SerialPortObject.eDataBits)targetValue;
        }
    }
}
