namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.UPGeneral
{
    using System.Collections.Generic;
    using System.Linq;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The general page of one plug-in slot: the identity of the module configured there, and the choice of
    /// the module (offline only; "None" empties the slot).
    /// </summary>
    public class UPGeneralViewModel : CCWViewModelBase
    {
        /// <summary>The choice that empties the slot.</summary>
        public const string NoModule = "None";

        private readonly int slot;
        private UPModuleObject module;

        public UPGeneralViewModel(int slot)
        {
            this.slot = slot;
            ModuleItems = new[] { NoModule }.Concat(UPModuleCatalog.All.Select(t => t.CatalogNumber)).ToList();
        }

        /// <summary>
        /// The slot, counted from 1.
        /// </summary>
        public int SlotNumber
        {
            get { return slot + 1; }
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

        public bool IsEditable
        {
            get { return !ConnectedController.Instance.IsOnline; }
        }

        /// <summary>
        /// NoModule and the catalog numbers of the module types.
        /// </summary>
        public IList<string> ModuleItems { get; private set; }

        /// <summary>
        /// The module of the slot; choosing another replaces the slot's module (with default settings).
        /// </summary>
        public string SelectedModule
        {
            get
            {
                return module == null ? NoModule : module.CatalogNumber;
            }

            set
            {
                UPModuleType type = UPModuleCatalog.All.FirstOrDefault(t => t.CatalogNumber == value);
                if (!IsEditable || value == SelectedModule || (type == null && value != NoModule))
                {
                    return;
                }

                if (module != null)
                {
                    DeviceInfo.Instance.RemoveObject(module);
                }

                module = type == null ? null : new UPModuleObject((ushort)slot, (ushort)type.PhysicalID);
                if (module != null)
                {
                    DeviceInfo.Instance.AddObject(module);
                }

                DeviceInfo.Instance.EditedConfiguationChanged(module);
                OnPropertyChanged(string.Empty);
            }
        }

        public override void UpdateDataObjects()
        {
            module = UPModuleObject.FindInSlot(slot);
            OnPropertyChanged(string.Empty);
        }
    }
}
