namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Collections.ObjectModel;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The channel page of the plug-in I/O module in one slot: one row per channel. The rows write their edits
    /// into the configuration; UpdateDataObjects reads the module again (after undo/redo, or after an edit).
    /// </summary>
    public class UPModuleWithChannelsViewModel : CCWViewModelBase
    {
        private readonly int slot;
        private UPModuleObject module;

        public UPModuleWithChannelsViewModel(int slot, int physicalID)
        {
            this.slot = slot;
            Channels = new ObservableCollection<UPChannelViewModel>();
            if (UPModuleObject.FindInSlot(slot) == null)
            {
                DeviceInfo.Instance.AddObject(new UPModuleObject((ushort)slot, (ushort)physicalID));
            }

            UpdateDataObjects();
        }

        public int Slot
        {
            get { return slot; }
        }

        public string CatalogNumber
        {
            get { return module == null ? string.Empty : module.CatalogNumber; }
        }

        public bool IsOnline
        {
            get { return ConnectedController.Instance.IsOnline; }
        }

        public ObservableCollection<UPChannelViewModel> Channels { get; private set; }

        /// <summary>
        /// Reads the module of the slot again; a slot without a configured module gets one of the tag's type when
        /// the page is built. A refresh (undo/redo) that finds the slot empty shows no channels and adds nothing to
        /// the configuration.
        /// </summary>
        public override void UpdateDataObjects()
        {
            UPModuleObject current = UPModuleObject.FindInSlot(slot);
            if (current != module || (current != null && Channels.Count != current.Channels.Count))
            {
                module = current;
                Channels.Clear();
                foreach (UPModuleChannel channel in module == null ? new UPModuleChannel[0] : module.Channels)
                {
                    Channels.Add(new UPChannelViewModel(module, channel));
                }
            }
            else
            {
                foreach (UPChannelViewModel row in Channels)
                {
                    row.Refresh();
                }
            }

            OnPropertyChanged(string.Empty);
        }
    }
}
