using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using RA.CCW.Micro800.Globalization;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SerialPortUI.Helpers
{
    class StopBitsConverter : ObservableCollection<string>, IValueConverter
    {
        /// <summary>
        /// Minimum StopBits value
        /// </summary>
        private const int StopBitsMinValue = 1;

        /// <summary>
        /// Index = stop bits - 1, so position 0 is 1 stop bit and position 1 is 2.
        /// </summary>
        public StopBitsConverter()
        {
            //The number of stop bits, 1 or 2.
            this.Add(PresentationAndUIRes.SerialPortEStopBits1StopBitRangeValue);
            this.Add(PresentationAndUIRes.SerialPortEStopBitsAsciiRangeValue);
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (null == value)
            {
                return null;
            }

            // Stored values outside 1..2 show position 0, which is 1 stop bit.
            int intReturnValue = (int)value - StopBitsMinValue;

            //if not correct then use default value
            if (intReturnValue < 0 || intReturnValue >= Items.Count)
            {
                intReturnValue = 0;
            }

            return intReturnValue;
        }

        /// <summary>
        /// Converts the selected index and target type value to data model set type value
        /// </summary>
        /// <param name="value">The selected index</param>
        /// <param name="targetType">The display value target type</param>
        /// <param name="parameter">No use here</param>
        /// <param name="culture">No use here</param>
        /// <returns>The type of this return value is StopBits</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (null == value)
            {
                return null;
            }

            // Index 1 gives 2 stop bits. Any result outside 1..2, such as from index -1, becomes
            // 1.
            int targetValue = (int)value + StopBitsMinValue;

            if (targetValue < StopBitsMinValue || targetValue > 2)
            {
                targetValue = StopBitsMinValue;
            }

            return (SerialPortObject.eStopBits)targetValue;
        }
    }
}
