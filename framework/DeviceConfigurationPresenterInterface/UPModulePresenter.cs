/*
 * Builds the property descriptors that the WinForms module pages show for the plug-in module
 * configured in a slot. The constructor gives ConfigPresenter getters for vendor, catalog number
 * and revision. It lists those identity descriptors first, then the channel descriptors chosen by
 * the module's physical ID. Each channel descriptor reads and writes through Module.Channels and
 * reports the module as edited after every write. GetUPModulePresenters picks the presenter class
 * from the slot module's physical ID.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RA.CCW.UI.Framework;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// Presents the plug-in module of one slot to the WinForms module pages: its identity (vendor, catalog
    /// number, revision) and, for I/O modules, one indexed property per channel setting.
    /// </summary>
    public class UPModulePresenter : ConfigPresenter
    {
        private readonly List<PropDescriptor> supportedProperties = new List<PropDescriptor>();

        /// <summary>
        /// The lambdas read from module each time they are invoked, not once at construction.
        /// </summary>
        public UPModulePresenter(UPModuleObject module)
            : base(() => module.VendorName, () => module.CatalogNumber, () => module.RevisionString)
        {
            Module = module;
            supportedProperties.Add(VendorNameProp);
            supportedProperties.Add(CatalogIDProp);
            supportedProperties.Add(RevisionProp);
            // Channel descriptors come after Module is set, because AddChannelProperties reads it.
            // A derived constructor such as TrimPotsChannelsPresenter's adds its own descriptors
            // after these.
            AddChannelProperties();
        }

        /// <summary>
        /// The module's revision ("major.minor").
        /// </summary>
        public PropDescriptor RevisionProp
        {
            get { return FWOSRevProp; }
        }

        /// <summary>
        /// Every property of the module: the identity first, then the channel settings (IndexedPropDescriptors).
        /// </summary>
        public IEnumerable<PropDescriptor> SupportedProperties
        {
            get { return supportedProperties; }
        }

        protected UPModuleObject Module { get; private set; }

        /// <summary>
        /// The presenters of the module configured in a slot; null when the slot is empty.
        /// </summary>
        public static IEnumerable<UPModulePresenter> GetUPModulePresenters(int slot)
        {
            UPModuleObject module = UPModuleObject.FindInSlot(slot);
            if (module == null)
            {
                // An empty slot yields null, not an empty sequence, so callers must test for null.
                return null;
            }

            UPModulePresenter presenter;
            // UP_ANALOG gets the trim pot presenter, and both MEMBAK_RTC IDs get the RTC
            // presenter. Every other ID gets this base class.
            switch ((PhysicalModuleID)module.PhysicalID)
            {
                case PhysicalModuleID.UP_ANALOG:
                    presenter = new TrimPotsChannelsPresenter(module);
                    break;
                case PhysicalModuleID.MEMBAK_RTC:
                case PhysicalModuleID.MEMBAK_RTC_SD:
                    presenter = new RTCPresenter(module);
                    break;
                default:
                    presenter = new UPModulePresenter(module);
                    break;
            }

            // When the slot has a module, the sequence holds exactly one presenter.
            return new[] { presenter };
        }

        /// <summary>
        /// Adds a channel setting of the module: one value per channel, chosen from a list.
        /// </summary>
        protected IndexedPropDescriptor AddChannelProperty(string text, IList<string> values, Func<UPModuleChannel, string> read, Action<UPModuleChannel, string> write)
        {
            // Count - 1 is passed, for example 3 for a four-channel module. The getter and setter
            // index Module.Channels directly by i.
            var descriptor = new IndexedPropDescriptor(
                this,
                text,
                typeof(string),
                Module.Channels.Count - 1,
                i => read(Module.Channels[i]),
                (i, value) =>
                {
                    // The value is cast to string, so a value of another type throws
                    // InvalidCastException. After the write, the module is reported to DeviceInfo
                    // as edited.
                    write(Module.Channels[i], (string)value);
                    DeviceInfo.Instance.EditedConfiguationChanged(Module);
                })
            {
                // The Enum range with ValueSet, a new list built from values, limits the choice to
                // the catalog entries.
                ValueRangeType = RangeType.Enum,
                ValueSet = values.Cast<object>().ToList(),
            };
            supportedProperties.Add(descriptor);
            return descriptor;
        }

        /// <summary>
        /// Adds a whole-number channel setting of the module.
        /// </summary>
        protected IndexedPropDescriptor AddChannelProperty(string text, int minimum, int maximum, Func<UPModuleChannel, int> read, Action<UPModuleChannel, int> write)
        {
            var descriptor = new IndexedPropDescriptor(
                this,
                text,
                typeof(int),
                Module.Channels.Count - 1,
                i => read(Module.Channels[i]),
                (i, value) =>
                {
                    // Convert.ToInt32 accepts boxed numbers or numeric text. This setter does no
                    // range check of its own; TrimPotsChannelsPresenter.Validate checks the trim
                    // pot range.
                    write(Module.Channels[i], Convert.ToInt32(value));
                    DeviceInfo.Instance.EditedConfiguationChanged(Module);
                })
            {
                ValueRangeType = RangeType.Continuous,
                Minimum = minimum,
                Maximum = maximum,
            };
            // The descriptor is added to supportedProperties and also returned, so a derived class
            // can keep its own list, as channelProperties does.
            supportedProperties.Add(descriptor);
            return descriptor;
        }

        private void AddChannelProperties()
        {
            // A module without channels keeps only its three identity properties.
            if (Module.Channels.Count == 0)
            {
                return;
            }

            // Only five physical IDs get channel settings here. Any other ID, UP_ANALOG included,
            // gets none from this method.
            switch ((PhysicalModuleID)Module.PhysicalID)
            {
                case PhysicalModuleID.UP_DC_INPUT:
                case PhysicalModuleID.UP_DC_INPUT_SINK:
                    AddChannelProperty("Input Type", UPModuleCatalog.InputTypes, c => c.InputType, (c, v) => c.InputType = v);
                    AddChannelProperty("Frequency", UPModuleCatalog.Frequencies, c => c.Frequency, (c, v) => c.Frequency = v);
                    AddChannelProperty("Input State", UPModuleCatalog.InputStates, c => c.InputState, (c, v) => c.InputState = v);
                    break;
                case PhysicalModuleID.UP_DC_OUTPUT_SRC_4PT:
                    AddChannelProperty("Output Type", UPModuleCatalog.OutputTypes, c => c.OutputType, (c, v) => c.OutputType = v);
                    AddChannelProperty("Output State", UPModuleCatalog.OutputStates, c => c.OutputState, (c, v) => c.OutputState = v);
                    break;
                case PhysicalModuleID.UP_DC_INPUT_TC_4PT:
                    AddChannelProperty("Thermocouple Type", UPModuleCatalog.TCTypes, c => c.TCType, (c, v) => c.TCType = v);
                    AddChannelProperty("Data Update Rate", UPModuleCatalog.DataUpdateRates, c => c.DataUpdateRate, (c, v) => c.DataUpdateRate = v);
                    break;
                case PhysicalModuleID.UP_DC_INPUT_RTD_4PT:
                    AddChannelProperty("RTD Type", UPModuleCatalog.RTDTypes, c => c.RTDType, (c, v) => c.RTDType = v);
                    // Thermocouple and RTD modules share the same Data Update Rate setting and
                    // list.
                    AddChannelProperty("Data Update Rate", UPModuleCatalog.DataUpdateRates, c => c.DataUpdateRate, (c, v) => c.DataUpdateRate = v);
                    break;
            }
        }
    }
}
