/*
 * Extends the plug-in module presenter with two whole-number settings per channel: the lower and
 * upper limit of each trim pot, both bounded by UPModuleCatalog's trim pot range. The constructor
 * adds both descriptors only when the module has channels. It keeps them in channelProperties as
 * well as among the base class's supported properties. Validate checks a typed value against the
 * same range.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using RA.CCW.UI.Framework;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The presenter of a trim pot module: the lower and upper limit of every trim pot.
    /// </summary>
    public class TrimPotsChannelsPresenter : UPModulePresenter
    {
        private readonly List<IndexedPropDescriptor> channelProperties = new List<IndexedPropDescriptor>();

        public TrimPotsChannelsPresenter(UPModuleObject module)
            : base(module)
        {
            // With no channels the descriptors would get Count - 1 = -1, so none are added and
            // ChannelProperties stays empty.
            if (module.Channels.Count > 0)
            {
                channelProperties.Add(AddChannelProperty("Lower Limit", UPModuleCatalog.TrimPotLimitMinimum, UPModuleCatalog.TrimPotLimitMaximum, c => c.LowerLimit, (c, v) => c.LowerLimit = v));
                channelProperties.Add(AddChannelProperty("Upper Limit", UPModuleCatalog.TrimPotLimitMinimum, UPModuleCatalog.TrimPotLimitMaximum, c => c.UpperLimit, (c, v) => c.UpperLimit = v));
            }
        }

        public int NoOfTrimPotInCurrentSlot
        {
            get { return Module.Channels.Count; }
        }

        public IList<IndexedPropDescriptor> ChannelProperties
        {
            get { return channelProperties; }
        }

        /// <summary>
        /// Checks a value typed for a trim pot limit: a whole number from TrimPotLimitMinimum to
        /// TrimPotLimitMaximum. Otherwise errorMessage tells why.
        /// </summary>
        public bool Validate(object value, ref string errorMessage)
        {
            long number;
            // Null fails at once. Other values become invariant text, parsed as a long with only a
            // leading sign allowed, so "-3" parses but "12.5", "1,000" or blank text fail; a
            // parsed number must still lie within the range.
            bool isValid = value != null && long.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out number)
                && number >= UPModuleCatalog.TrimPotLimitMinimum && number <= UPModuleCatalog.TrimPotLimitMaximum;
            // A valid value clears the message to empty; otherwise the message names the range,
            // formatted in the user's culture.
            errorMessage = isValid
                ? string.Empty
                : string.Format(CultureInfo.CurrentCulture, "Enter a whole number from {0} to {1}.", UPModuleCatalog.TrimPotLimitMinimum, UPModuleCatalog.TrimPotLimitMaximum);
            return isValid;
        }
    }
}
