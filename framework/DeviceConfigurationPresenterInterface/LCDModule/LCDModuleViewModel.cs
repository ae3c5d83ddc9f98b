namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.LCDModule
{
    using System.Collections.Generic;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SDCard;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The LCD module page of a Micro810: module status, attach, push key, backlight, contrast, and the memory
    /// module part (load mode, backup/restore) that comes from the memory card view model.
    /// </summary>
    public class LCDModuleViewModel : CCWViewModelBase
    {
        private LCDModuleObject config;

        public LCDModuleViewModel()
        {
            BacklightModeItems = new List<string> { "On", "Off", "Timed" };
        }

        public List<string> BacklightModeItems { get; private set; }

        /// <summary>
        /// The memory card part of the page; null if the memory card page gives none.
        /// </summary>
        public SDCardViewModel MemoryCardViewModel { get; private set; }

        public bool IsOnline
        {
            get { return ConnectedController.Instance.IsOnline; }
        }

        /// <summary>
        /// Edits are allowed offline only.
        /// </summary>
        public bool IsEditable
        {
            get { return !IsOnline; }
        }

        public string ModuleStatus
        {
            get { return IsOnline ? (IsAttached ? "Attached" : "Not attached") : "Offline"; }
        }

        public bool IsAttached
        {
            get { return config != null && config.IsAttached; }
            set { Set(c => c.IsAttached != value, c => c.IsAttached = value); }
        }

        public bool EnablePushKey
        {
            get { return config != null && config.EnablePushKey; }
            set { Set(c => c.EnablePushKey != value, c => c.EnablePushKey = value); }
        }

        public string BacklightMode
        {
            get { return config == null ? null : config.BacklightMode; }
            set { Set(c => value != null && BacklightModeItems.Contains(value) && c.BacklightMode != value, c => c.BacklightMode = value); }
        }

        /// <summary>
        /// The backlight time in seconds; a value outside the range is not taken.
        /// </summary>
        public int BacklightTime
        {
            get { return config == null ? LCDModuleObject.BacklightTimeMinimum : config.BacklightTime; }
            set { Set(c => value >= BacklightTimeMinimum && value <= BacklightTimeMaximum && c.BacklightTime != value, c => c.BacklightTime = value); }
        }

        public int BacklightTimeMinimum
        {
            get { return LCDModuleObject.BacklightTimeMinimum; }
        }

        public int BacklightTimeMaximum
        {
            get { return LCDModuleObject.BacklightTimeMaximum; }
        }

        public string BacklightTimeRange
        {
            get { return "(" + BacklightTimeMinimum + " - " + BacklightTimeMaximum + " s)"; }
        }

        public int Contrast
        {
            get { return config == null ? LCDModuleObject.ContrastMinimum : config.Contrast; }
            set { Set(c => value >= ContrastMinimum && value <= ContrastMaximum && c.Contrast != value, c => c.Contrast = value); }
        }

        public int ContrastMinimum
        {
            get { return LCDModuleObject.ContrastMinimum; }
        }

        public int ContrastMaximum
        {
            get { return LCDModuleObject.ContrastMaximum; }
        }

        public void SetMemoryCardViewModel(SDCardViewModel memoryCardViewModel)
        {
            MemoryCardViewModel = memoryCardViewModel;
            OnPropertyChanged(nameof(MemoryCardViewModel));
        }

        /// <summary>
        /// Reads the LCD module settings again from the configuration.
        /// </summary>
        public override void UpdateDataObjects()
        {
            config = DeviceInfo.Instance.FindObject<LCDModuleObject>(SuperTDBConstants.GUID_LCDModule);
            if (MemoryCardViewModel != null)
            {
                MemoryCardViewModel.UpdateDataObjects();
            }

            OnPropertyChanged(string.Empty);
        }

        private void Set(System.Func<LCDModuleObject, bool> differs, System.Action<LCDModuleObject> write)
        {
            if (IsOnline)
            {
                return;
            }

            if (config == null)
            {
                config = DeviceInfo.Instance.FindObject<LCDModuleObject>(SuperTDBConstants.GUID_LCDModule);
                if (config == null)
                {
                    config = new LCDModuleObject();
                    DeviceInfo.Instance.AddObject(config);
                }
            }

            if (!differs(config))
            {
                return;
            }

            write(config);
            DeviceInfo.Instance.EditedConfiguationChanged(config);
            OnPropertyChanged(string.Empty);
        }
    }
}
