namespace TorvaZa.GarriTia.InfoModelBase
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The configuration of a controller project, as the pages read it.
    /// </summary>
    public interface IDeviceInfo
    {
        ControllerObject Controller { get; }
    }
}
