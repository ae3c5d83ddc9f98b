namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MotionUI.Helpers
{
    #region Using Directives

    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Windows.Data;
    using RA.CCW.Micro800.Globalization;
    using RA.CCW.Micro800.Motion;

    #endregion

    /// <summary>
    /// Converter to change HardStop enum to bool type.
    /// </summary>
    [ValueConversion(typeof(HardStop), typeof(bool))]
    public sealed class HardStopToBoolConverter : ObservableCollection<string>, IValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HardStopToBoolConverter"/> class.
        /// </summary>
        public HardStopToBoolConverter()
        {
            // The converter doubles as the item source for the choice list, so item order matters:
            // index 0 is the profile stop and index 1 the forced hardware stop.
            this.Add(PresentationAndUIRes.MotionAxisEmergencyStopProfile);
            this.Add(PresentationAndUIRes.MotionAxisForcedPtoHwStop);
        }

        /// <summary>
        /// Converts source values to a value for the binding target. The data binding engine
        /// calls this method when it propagates the values from source bindings to the
        /// binding target.
        /// </summary>
        /// <param name="value">The source data being passed to the target.</param>
        /// <param name="targetType">The <see cref="System.Type"/> of data expected by the target dependency property.</param>
        /// <param name="parameter">An optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture of the conversion.</param>
        /// <returns>
        /// A converted value.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                throw new ArgumentNullException();
            }
            // A value that is not a boxed HardStop makes this cast throw InvalidCastException.
            HardStop stop = (HardStop)value;
            bool result = false;
            // Only HardStop.Profile maps to true; every other HardStop value gives false.
            if (stop == HardStop.Profile)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                throw new ArgumentNullException();
            }
            // The target sends an int index, not a bool, so a boxed bool here fails the cast. Only
            // index 1 gives Profile and any other index gives None, so index 0 never round-trips
            // to Profile.
            return ((int)value == 1) ? HardStop.Profile : HardStop.None;
        }
    }
}
