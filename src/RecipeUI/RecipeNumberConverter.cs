namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.RecipeUI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Binds a recipe toggle to the selected recipe number: checked when the number equals the converter
    /// parameter; checking it selects that number.
    /// </summary>
    public class RecipeNumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && parameter != null && value.ToString() == parameter.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int number;
            if (value is bool && (bool)value && parameter != null && int.TryParse(parameter.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return number;
            }

            return Binding.DoNothing;
        }
    }
}
