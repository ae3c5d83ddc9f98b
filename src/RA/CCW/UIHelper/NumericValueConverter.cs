namespace RA.CCW.UIHelper
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Converts between a number and its text: to text with the round-trip format of the culture, back to the
    /// number type asked for (the text itself when it is not a number of that type).
    /// </summary>
    public class NumericValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var formattable = value as IFormattable;
            if (value is float || value is double)
            {
                return formattable.ToString("R", culture);
            }

            return formattable != null ? formattable.ToString(null, culture) : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value == null ? string.Empty : value.ToString().Trim();
            if (targetType == typeof(float))
            {
                float single;
                return float.TryParse(text, NumberStyles.Float, culture, out single) ? (object)single : value;
            }

            if (targetType == typeof(double))
            {
                double number;
                return double.TryParse(text, NumberStyles.Float, culture, out number) ? (object)number : value;
            }

            try
            {
                return System.Convert.ChangeType(text, targetType, culture);
            }
            catch (FormatException)
            {
                return value;
            }
            catch (InvalidCastException)
            {
                return value;
            }
            catch (OverflowException)
            {
                return value;
            }
        }
    }
}
