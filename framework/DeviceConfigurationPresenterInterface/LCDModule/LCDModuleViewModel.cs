namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.LCDModule
{
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SDCard;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The LCD module page of a Micro810: module status, attach, the settings every LCD has, and the memory
    /// module part (load mode, backup/restore) that comes from the memory card view model.
    /// </summary>
    public class LCDModuleViewModel : LCDViewModelBase<LCDModuleObject>
    {
        /// <summary>
        /// The memory card part of the page; null if the memory card page gives none.
        /// </summary>
        public SDCardViewModel MemoryCardViewModel { get; private set; }

        /// <summary>
        /// Offline: "Offline"; online: whether the controller reports the module attached.
        /// </summary>
        public string ModuleStatus
        {
            get { return IsOnline ? (ConnectedController.Instance.IsLCDModulePresent ? "Attached" : "Not attached") : "Offline"; }
        }

        public bool IsAttached
        {
            get { return Config == null || Config.IsAttached; }
            set { Edit(c => c.IsAttached != value, c => c.IsAttached = value); }
        }

        public void SetMemoryCardViewModel(SDCardViewModel memoryCardViewModel)
        {
            MemoryCardViewModel = memoryCardViewModel;
            OnPropertyChanged(nameof(MemoryCardViewModel));
        }

        /// <summary>
        /// Reads the LCD module settings and the memory card part again from the configuration.
        /// </summary>
        public override void UpdateDataObjects()
        {
            base.UpdateDataObjects();
            if (MemoryCardViewModel != null)
            {
                MemoryCardViewModel.UpdateDataObjects();
            }
        }
    }
}
