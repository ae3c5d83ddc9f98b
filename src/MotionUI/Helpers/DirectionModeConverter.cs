namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MotionUI.Helpers
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Windows.Data;
    using RA.CCW.Micro800.Globalization;
    using RA.CCW.Micro800.Motion;

    /// <summary>
    /// Converter class to convert an enum to the string.
    /// </summary>
    internal class DirectionModeConverter : ObservableCollection<string>, IValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DirectionModeConverter"/> class.
        /// </summary>
        public DirectionModeConverter()
        {
            // The order of these items must match the enum order after the shift by one made in
            // Convert.
            this.Add(PresentationAndUIRes.DirectionMode_CW);
            this.Add(PresentationAndUIRes.DirectionMode_CCW);
            this.Add(PresentationAndUIRes.DirectionMode_Both);
        }

        /// <summary>
        /// Converts an enum.
        /// </summary>
        /// <param name="value">Value for the conversion to be done.</param>
        /// <param name="targetType">Type to which the value is converted.</param>
        /// <param name="parameter">Parameter to be sent for conversion.</param>
        /// <param name="culture">Culture of the value to be converted.</param>
        /// <returns>Value after conversion.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The list has no entry for enum value 0, so the enum is shifted down by one to give
            // the list index: enum 1 becomes index 0 (CW), and enum 0 becomes -1, which selects
            // nothing.
            return (int)value - 1;
        }

        /// <summary>
        /// Converts back the enum.
        /// </summary>
        /// <param name="value">Value for the conversion to be done.</param>
        /// <param name="targetType">Type to which the value is converted.</param>
        /// <param name="parameter">Parameter to be sent for conversion.</param>
        /// <param name="culture">Culture of the value to be converted.</param>
        /// <returns>Value after conversion.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This undoes the shift made in Convert, so index 0 becomes enum 1. An index of -1 (no
            // selection) becomes enum 0.
            int dirMode = (int)value + 1;
            // Any result outside 0 to DirectionMode.Both falls back to 0, so the cast below never
            // yields a value beyond Both.
            if (dirMode < 0 || dirMode > (int)DirectionMode.Both)
            {
                dirMode = 0;
            }

            return (DirectionMode)dirMode;
        }
    }
}
