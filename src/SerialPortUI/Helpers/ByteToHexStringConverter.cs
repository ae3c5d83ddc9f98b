/*
 * Shows a byte as two uppercase hex digits and parses edited text back to a byte, using the
 * converter parameter as the fallback for empty text.
 */
using System;
using System.Windows.Data;
using TorvaZa.GarriTia.Utilities;
using System.Globalization;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SerialPortUI.Helpers
{
    /// <summary>
    /// Converter To convert Byte to Hex String.
    /// </summary>
    class ByteToHexStringConverter: IValueConverter
    {
        private const int HexValueStartIndex = 2;

        public ByteToHexStringConverter()
        {
        }

        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The bound value must be a boxed byte; for example 10 becomes "0A" and 255 becomes
            // "FF".
            return String.Format(culture, "{0:X2}", ((byte)value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            byte defaultValue = 0;
            // The parameter is read as a decimal byte, so "5" gives a fallback of 5; anything that
            // does not parse gives a fallback of 0.
            if (parameter != null && byte.TryParse(parameter.ToString(), out defaultValue))
            {
                return ConvertHexStringToByte((string)value, defaultValue);
            }
            else
            {
                return ConvertHexStringToByte((string)value, 0);
            }
        }

        private byte ConvertHexStringToByte(string HexString, byte DefaultValue)
        {
            byte retValue = DefaultValue;

            // Null or empty text returns the fallback without parsing; other text goes to
            // Utility.ByteParse as a hex number in the current culture.
            if (!String.IsNullOrEmpty(HexString))
            {
                retValue = Utility.ByteParse(HexString, NumberStyles.HexNumber, CultureInfo.CurrentCulture);
            }

            return retValue;
        }
        #endregion
    }
}
