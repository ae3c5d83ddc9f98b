namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SDCard
{
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The memory module (SD card) page: when the controller loads its project from the module and what a backup
    /// includes.
    /// </summary>
    public class SDCardViewModel : CCWViewModelBase
    {
        private MemoryModuleConfigObject config;

        public SDCardViewModel()
        {
            LoadModeItems = new List<string> { "Never", "On Error", "Always" };
        }

        public List<string> LoadModeItems { get; private set; }

        /// <summary>
        /// The position of the load mode in LoadModeItems.
        /// </summary>
        public int LoadModeIndex
        {
            get { return config == null ? 0 : (int)config.LoadMode; }
            set
            {
                if (value >= 0 && value < LoadModeItems.Count && value != LoadModeIndex)
                {
                    GetOrAddConfig().LoadMode = (MemoryModuleConfigObject.eLoadMode)value;
                    Changed();
                }
            }
        }

        /// <summary>
        /// True when the controller always loads the module's project (the page warns about it).
        /// </summary>
        public bool IsLoadAlways
        {
            get { return config != null && config.LoadMode == MemoryModuleConfigObject.eLoadMode.Always; }
        }

        public bool LoadEthernetSettings
        {
            get { return config != null && config.LoadEthernetSettings; }
            set
            {
                if (value != LoadEthernetSettings)
                {
                    GetOrAddConfig().LoadEthernetSettings = value;
                    Changed();
                }
            }
        }

        public bool IncludeLogicalValues
        {
            get { return config != null && config.IncludeLogicalValues; }
            set
            {
                if (value != IncludeLogicalValues)
                {
                    GetOrAddConfig().IncludeLogicalValues = value;
                    Changed();
                }
            }
        }

        public bool Encryption
        {
            get { return config != null && config.Encryption; }
            set
            {
                if (value != Encryption)
                {
                    GetOrAddConfig().Encryption = value;
                    Changed();
                }
            }
        }

        public override void UpdateDataObjects()
        {
            config = DeviceInfo.Instance.FindObject<MemoryModuleConfigObject>(o => true);
            OnPropertyChanged(string.Empty);
        }

        private void Changed()
        {
            DeviceInfo.Instance.EditedConfiguationChanged(config);
            OnPropertyChanged(string.Empty);
        }

        private MemoryModuleConfigObject GetOrAddConfig()
        {
            if (config == null)
            {
                config = DeviceInfo.Instance.FindObject<MemoryModuleConfigObject>(o => true);
                if (config == null)
                {
                    config = new MemoryModuleConfigObject();
                    DeviceInfo.Instance.AddObject(config);
                }
            }

            return config;
        }
    }
}
