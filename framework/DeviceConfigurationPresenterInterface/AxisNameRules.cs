namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Linq;
    using System.Text.RegularExpressions;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The rules of an axis name: an IEC identifier of at most 40 characters that no other axis has.
    /// </summary>
    internal static class AxisNameRules
    {
        public const int MaxLength = 40;

        private static readonly Regex Identifier = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");

        /// <summary>
        /// The error of the name, or null when the name is valid. The axis that is renamed is left out of the
        /// uniqueness check (its PTO or feedback axis object).
        /// </summary>
        public static string Validate(string name, object renamedAxis)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "The axis name cannot be empty.";
            }

            if (name.Length > MaxLength)
            {
                return "The axis name cannot be longer than " + MaxLength + " characters.";
            }

            if (!Identifier.IsMatch(name) || name.Contains("__") || name.EndsWith("_"))
            {
                return "The axis name must start with a letter or an underscore, contain only letters, digits and single underscores, and not end with an underscore.";
            }

            CIPMotion cipMotion = DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion);
            CIPFBMotion cipFBMotion = DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion);
            bool taken = (cipMotion != null && cipMotion.ConfiguredAxis.Any(a => a != renamedAxis && string.Equals(a.Name, name, System.StringComparison.OrdinalIgnoreCase)))
                || (cipFBMotion != null && cipFBMotion.Axes.Any(a => a != renamedAxis && string.Equals(a.Name, name, System.StringComparison.OrdinalIgnoreCase)));
            return taken ? "Another axis already has the name " + name + "." : null;
        }
    }
}
