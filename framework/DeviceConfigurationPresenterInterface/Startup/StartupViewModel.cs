namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Startup
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The Startup page: the mode behaviour and the fault override of the controller at power up.
    /// </summary>
    public class StartupViewModel : ConfigObjectViewModelBase<StartupConfigObject>
    {
        public bool PowerUpInRunMode
        {
            get { return Config != null && Config.PowerUpInRunMode; }
            set
            {
                if (value != PowerUpInRunMode)
                {
                    Change(c => c.PowerUpInRunMode = value);
                }
            }
        }

        public bool FaultOverride
        {
            get { return Config != null && Config.FaultOverride; }
            set
            {
                if (value != FaultOverride)
                {
                    Change(c => c.FaultOverride = value);
                }
            }
        }
    }
}
