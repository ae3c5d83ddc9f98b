namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.USBPort
{
    /// <summary>
    /// The USB port page of the controller.
    /// </summary>
    public class USBPortViewModel : CCWViewModelBase
    {
        public override void UpdateDataObjects()
        {
            OnPropertyChanged(string.Empty);
        }
    }
}
