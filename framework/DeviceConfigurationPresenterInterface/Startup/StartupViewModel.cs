namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Startup
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The Startup page: the mode behaviour and the fault override of the controller at power up.
    /// </summary>
    public class StartupViewModel : CCWViewModelBase
    {
        private StartupConfigObject startupConfig;

        public bool PowerUpInRunMode
        {
            get { return startupConfig != null && startupConfig.PowerUpInRunMode; }
            set
            {
                StartupConfigObject config = GetOrAddConfig();
                if (config.PowerUpInRunMode != value)
                {
                    config.PowerUpInRunMode = value;
                    DeviceInfo.Instance.EditedConfiguationChanged(config);
                    OnPropertyChanged();
                }
            }
        }

        public bool FaultOverride
        {
            get { return startupConfig != null && startupConfig.FaultOverride; }
            set
            {
                StartupConfigObject config = GetOrAddConfig();
                if (config.FaultOverride != value)
                {
                    config.FaultOverride = value;
                    DeviceInfo.Instance.EditedConfiguationChanged(config);
                    OnPropertyChanged();
                }
            }
        }

        public override void UpdateDataObjects()
        {
            startupConfig = DeviceInfo.Instance.FindObject<StartupConfigObject>(o => true);
            OnPropertyChanged(string.Empty);
        }

        private StartupConfigObject GetOrAddConfig()
        {
            if (startupConfig == null)
            {
                startupConfig = DeviceInfo.Instance.FindObject<StartupConfigObject>(o => true);
                if (startupConfig == null)
                {
                    startupConfig = new StartupConfigObject();
                    DeviceInfo.Instance.AddObject(startupConfig);
                }
            }

            return startupConfig;
        }
    }
}
