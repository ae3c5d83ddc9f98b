namespace RA.CCW.Micro800Validator.DNP3
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using RA.CCW.Micro800Validator.Interface.DNP3;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;

    /// <summary>
    /// The validator of the DNP3 object mapping: a point belongs to a known object table, its variable has a data
    /// type that table takes, and a variable and a point name are mapped at most once in a table.
    /// </summary>
    public class DNP3MappingValidator : IDNP3MappingValidator
    {
        public bool CanMap(DNP3MappingItem item, IEnumerable<DNP3MappingItem> existing, out string message)
        {
            DNP3ObjectType type = DNP3ObjectMapObject.ObjectTypes.FirstOrDefault(t => t.ConfigId == item.ConfigId);
            if (type == null || string.IsNullOrEmpty(item.TagName))
            {
                message = "The point has no DNP3 object or no variable.";
            }
            else if (!type.DataTypes.Contains(item.DataType ?? string.Empty, StringComparer.OrdinalIgnoreCase))
            {
                message = string.Format(CultureInfo.CurrentCulture, "A variable of type {0} cannot be mapped to a {1} point.", item.DataType, type.Name);
            }
            else if (existing.Any(i => i != item && i.ConfigId == item.ConfigId && (string.Equals(i.TagName, item.TagName, StringComparison.OrdinalIgnoreCase) || i.HmiTag == item.HmiTag)))
            {
                message = string.Format(CultureInfo.CurrentCulture, "{0} is already mapped to a {1} point.", item.TagName, type.Name);
            }
            else
            {
                message = string.Empty;
            }

            return message.Length == 0;
        }
    }
}
