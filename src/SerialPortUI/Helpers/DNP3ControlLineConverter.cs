using System;
using System.Globalization;
using System.Windows.Data;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using RA.CCW.Micro800.Globalization;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SerialPortUI.Helpers
{
    /// <summary>
    /// Maps control lines to localized strings for the list and back. Both directions compare
    /// against the same resource strings, so these must stay identical.
    /// </summary>
    public class DNP3ControlLineConverter : IValueConverter
    {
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
            // Anything that is not this enum, including null, gives null and so no selection.
            if (value is SerialPortObject.eControlLine)
            {
                switch ((SerialPortObject.eControlLine)value)
                {
                    case SerialPortObject.eControlLine.SERIAL_CONTROLLINE_NONE:
                        return PresentationAndUIRes.SerialPortEControlLineNoHandshakeRangeValue;
                    case SerialPortObject.eControlLine.SERIAL_CONTROLLINE_ENBL_DIR:
                        return PresentationAndUIRes.SerialPortEControlLineHalfDuplexRangeValue;
                    // Unlisted control lines show as no-handshake. Writing that back stores NONE,
                    // so the original value is lost.
                    default:
                        return PresentationAndUIRes.SerialPortEControlLineNoHandshakeRangeValue;
                }
            }
            return null;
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
            if(value == null)
            {
                // Null is passed back unchanged instead of being defaulted, unlike an unrecognized
                // string.
                return null;
            }
            // Equals compares against the current resource text. Strings in another culture, or
            // edited strings, fall through to the default.
            if (value.Equals(PresentationAndUIRes.SerialPortEControlLineNoHandshakeRangeValue))
            {
                return SerialPortObject.eControlLine.SERIAL_CONTROLLINE_NONE;
            }
            if (value.Equals(PresentationAndUIRes.SerialPortEControlLineHalfDuplexRangeValue))
            {
                return SerialPortObject.eControlLine.SERIAL_CONTROLLINE_ENBL_DIR;
            }
            //If not, return a default value
            return SerialPortObject.eControlLine.SERIAL_CONTROLLINE_NONE;
        }

        #endregion
    }
}
