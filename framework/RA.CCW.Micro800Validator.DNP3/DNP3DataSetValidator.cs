namespace RA.CCW.Micro800Validator.DNP3
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using RA.CCW.Micro800Validator.Interface.DNP3;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata.DNP3;

    /// <summary>
    /// The validator of the DNP3 data sets: a name has 1 to 32 letters, digits or underscores, starts with a letter
    /// and is unique among its siblings (ignoring case); the identifying elements (ID, UUID, NSPC, NAME) appear at
    /// most once; a prototype takes UUID, NSPC, NAME and data, control value and control status elements, a
    /// descriptor takes ID, NAME, PTYP and those three element kinds.
    /// </summary>
    public class DNP3DataSetValidator : IDNP3DataSetValidator
    {
        private const int MaxNameLength = 32;

        private static readonly DescriptorCodeEnum[] Once = { DescriptorCodeEnum.ID, DescriptorCodeEnum.UUID, DescriptorCodeEnum.NSPC, DescriptorCodeEnum.NAME };

        private static readonly DescriptorCodeEnum[] PrototypeCodes =
            { DescriptorCodeEnum.UUID, DescriptorCodeEnum.NSPC, DescriptorCodeEnum.NAME, DescriptorCodeEnum.DAEL, DescriptorCodeEnum.CTLV, DescriptorCodeEnum.CTLS };

        private static readonly DescriptorCodeEnum[] DescriptorCodes =
            { DescriptorCodeEnum.ID, DescriptorCodeEnum.NAME, DescriptorCodeEnum.DAEL, DescriptorCodeEnum.PTYP, DescriptorCodeEnum.CTLV, DescriptorCodeEnum.CTLS };

        /// <summary>
        /// The element codes a prototype (<paramref name="prototype"/>) or a descriptor takes.
        /// </summary>
        public static IList<DescriptorCodeEnum> GetCodes(bool prototype)
        {
            return prototype ? PrototypeCodes : DescriptorCodes;
        }

        public bool IsValidName(string name, IEnumerable<string> otherNames, out string message)
        {
            if (string.IsNullOrEmpty(name) || name.Length > MaxNameLength || !char.IsLetter(name[0]) || !name.All(c => char.IsLetterOrDigit(c) || c == '_'))
            {
                message = string.Format(CultureInfo.CurrentCulture, "'{0}' is not a valid name: use 1 to {1} letters, digits or underscores, starting with a letter.", name, MaxNameLength);
            }
            else if (otherNames.Contains(name, StringComparer.OrdinalIgnoreCase))
            {
                message = string.Format(CultureInfo.CurrentCulture, "The name '{0}' is already used.", name);
            }
            else
            {
                message = string.Empty;
            }

            return message.Length == 0;
        }

        public bool CanAddElement(DescriptorCodeEnum code, IEnumerable<DescriptorCodeEnum> present, bool prototype, out string message)
        {
            if (!GetCodes(prototype).Contains(code))
            {
                message = string.Format(CultureInfo.CurrentCulture, "A {0} cannot hold a {1} element.", prototype ? "prototype" : "descriptor", code);
            }
            else if (Once.Contains(code) && present.Contains(code))
            {
                message = string.Format(CultureInfo.CurrentCulture, "There can be only one {0} element.", code);
            }
            else
            {
                message = string.Empty;
            }

            return message.Length == 0;
        }
    }
}
