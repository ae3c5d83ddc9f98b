using RA.CCW.Micro800.Globalization;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.Helpers
{
    /// <summary>
    /// Collection class that can be configured in XML. This is a list of strings.
    /// </summary>
    public class CCWEnumListConverter<TEnum> : ObservableCollection<string>, IValueConverter
    {
        /// <summary>
        /// Constructor. Intializes the localized strings of the given Enum type containing the string values.
        /// </summary>
        public CCWEnumListConverter()
        {
            // Items follow Enum.GetNames order, so an item's index matches the name index used by
            // ConvertBack.
            foreach (string name in Enum.GetNames(typeof(TEnum)))
            {
                // Resource keys take the form "<EnumType>_<Name>"; a missing key adds null to the
                // list.
                string nameID = typeof(TEnum).Name + "_" + name; // String that serves as key for resource
                string localString = PresentationAndUIRes.ResourceManager.GetString(nameID, PresentationAndUIRes.Culture);
                this.Add(localString);
            }
        }

        /// <summary>
        /// Casting the enum to int gives its underlying value. That equals the list index only when
        /// the enum values run 0, 1, 2 and so on in declaration order.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {   // Convert value to int
            return (int)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {   // Convert value to enum
            int index = (int)value;
            Array enumArray = Enum.GetNames(typeof(TEnum));

            // An out-of-range index, such as -1 when nothing is selected, falls back to the first
            // enum name.
            if (index < 0 || index >= enumArray.Length)
            {
                index = 0;
            }

            return (TEnum)Enum.Parse(typeof(TEnum), enumArray.GetValue(index) as string, true);
        }
    }
}
