namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The presenter of a memory backup module with a real-time clock.
    /// </summary>
    public class RTCPresenter : UPModulePresenter
    {
        public RTCPresenter(UPModuleObject module)
            : base(module)
        {
        }
    }
}
