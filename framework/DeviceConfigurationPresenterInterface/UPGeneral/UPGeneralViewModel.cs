namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.UPGeneral
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The general page of one plug-in slot: the identity of the module configured there.
    /// </summary>
    public class UPGeneralViewModel : CCWViewModelBase
    {
        private readonly int slot;
        private UPModuleObject module;

        public UPGeneralViewModel(int slot)
        {
            this.slot = slot;
        }

        /// <summary>
        /// The slot, counted from 1.
        /// </summary>
        public int SlotNumber
        {
            get { return slot + 1; }
        }

        public bool IsModuleConfigured
        {
            get { return module != null; }
        }

        public string VendorName
        {
            get { return module == null ? string.Empty : module.VendorName; }
        }

        public string CatalogNumber
        {
            get { return module == null ? string.Empty : module.CatalogNumber; }
        }

        public string Revision
        {
            get { return module == null ? string.Empty : module.RevisionString; }
        }

        public override void UpdateDataObjects()
        {
            module = UPModuleObject.FindInSlot(slot);
            OnPropertyChanged(string.Empty);
        }
    }
}
