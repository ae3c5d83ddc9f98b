namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Collections.Generic;
    using System.Linq;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The root page of the plug-in modules: the module configured in each slot.
    /// </summary>
    public class UPRootViewModel : CCWViewModelBase
    {
        public UPRootViewModel()
        {
            UpdateDataObjects();
        }

        /// <summary>
        /// One line per configured slot: "Slot n: catalog number" (slots counted from 1).
        /// </summary>
        public IList<string> Modules { get; private set; }

        public override void UpdateDataObjects()
        {
            Modules = DeviceInfo.Instance.Objects.OfType<UPModuleObject>()
                .OrderBy(m => m.Slot)
                .Select(m => "Slot " + (m.Slot + 1) + ": " + (m.CatalogNumber.Length == 0 ? "Unknown module" : m.CatalogNumber))
                .ToList();
            OnPropertyChanged(nameof(Modules));
        }
    }
}
