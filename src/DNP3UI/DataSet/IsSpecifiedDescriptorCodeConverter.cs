namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI.DataSet
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using Micro800DeviceDetailsMetadata.DNP3;

    /// <summary>
    /// Converter to check if a given descriptor code equals another or also be found in a set of codes.
    /// </summary>
    public class IsSpecifiedDescriptorCodeConverter : IValueConverter
    {
        /// <summary>
        /// Converts the descriptor code to a bool telling whether it matches the parameter
        /// </summary>
        /// <param name="value">contains an object which is the source data being passed to the target</param>
        /// <param name="targetType">contains the type of the target property which is of type System.Type</param>
        /// <param name="parameter">contains a converter parameter which is a data type object only used within a binding expression</param>
        /// <param name="culture">contains a both reference type and value type which implements IFormatProvider interface</param>
        /// <returns>returns converted object</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Values that are not descriptor codes give UnsetValue, so the binding falls back to
            // its default.
            if (!(value is DescriptorCodeEnum descCode))
            {
                return DependencyProperty.UnsetValue;
            }

            // The parameter can be a single code for an equality test or a collection of codes for
            // a membership test; any other parameter gives UnsetValue.
            switch (parameter)
            {
                case DescriptorCodeEnum paramCode:
                    return descCode == paramCode;
                case IEnumerable<DescriptorCodeEnum> paramCodes:
                    return paramCodes.Contains(descCode);
                default:
                    return DependencyProperty.UnsetValue;
            }
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">Not used.</param>
        /// <param name="targetType">Not used.</param>
        /// <param name="parameter">Not used.</param>
        /// <param name="culture">Not used.</param>
        /// <returns>Never returns.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
