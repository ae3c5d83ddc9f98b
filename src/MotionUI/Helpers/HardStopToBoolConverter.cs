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
    /// Converter to change HardStop enum to the index of its item in this list.
    /// </summary>
    [ValueConversion(typeof(HardStop), typeof(int))]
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
            int result = 1;
            // Only HardStop.Profile maps to index 0 (the profile stop); every other HardStop value gives index 1.
            if (stop == HardStop.Profile)
            {
                result = 0;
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
            // The target sends the int index: index 0 gives Profile and any other index gives None.
            return ((int)value == 0) ? HardStop.Profile : HardStop.None;
        }
    }
}
