namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.DataProtection
{
    /// <summary>
    /// View model of the data protection window; one instance serves every opening of the window.
    /// </summary>
    public class DataProtectionViewModel : CCWViewModelBase
    {
    }
}
