using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using RA.CCW.Micro800.Globalization;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SerialPortUI.Helpers
{
    /// <summary>
    /// Acts as both the item source and the index converter. Item order must match the index
    /// mapping below: position 0 is RS232, position 1 is RS485.
    /// </summary>
    public class ASCIIModBusMediaConverter : ObservableCollection<string>, IValueConverter
    {
        #region DRS Ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="ASCIIModBusMediaConverter"/> class.
        /// </summary>
        public ASCIIModBusMediaConverter() : base()
        {
            Add(PresentationAndUIRes.SerialPortEMediaRS232);
            Add(PresentationAndUIRes.SerialPortEMediaRS485);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object Convert(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            //Controller returns null
            if (value == null)
            {
                // A null from the controller gives no selection.
                return null;
            }
            // The cast throws if the bound value is not this enum type.
            switch ((SerialPortObject.eHardwareImplementation)value)
            {
                case SerialPortObject.eHardwareImplementation.RS232NoHandshake:
                    return 0;
                case SerialPortObject.eHardwareImplementation.RS485HalfDuplex:
                    return 1;
                default:
                    // Other hardware values pass through as their raw enum integer. For example,
                    // an enum value of 5 gives index 5, which has no matching list item.
                    return (int)value;
            }
        }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value that is produced by the binding target.</param><param name="targetType">The type to convert to.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        public object
            ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //Controller returns null
            if (value == null)
            {
                // With no selection, RS232 is written back.
                return SerialPortObject.eHardwareImplementation.RS232NoHandshake;
            }
            // Unboxing throws if the target value is not a boxed int.
            switch ((int)value)
            {
                case 0:
                    return SerialPortObject.eHardwareImplementation.RS232NoHandshake;
                case 1:
                    return SerialPortObject.eHardwareImplementation.RS485HalfDuplex;
                // Any unknown index also falls back to RS232, so Convert and ConvertBack do not
                // round-trip values outside 0 and 1.
                default:
                    return SerialPortObject.eHardwareImplementation.RS232NoHandshake;
            }
        }

        #endregion
    }
}
