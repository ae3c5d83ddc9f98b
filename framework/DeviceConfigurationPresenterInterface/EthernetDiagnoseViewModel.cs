namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    /// <summary>
    /// The link, interface and media counters of the Ethernet port.
    /// </summary>
    public class EthernetDiagnoseViewModel : NetworkDiagnosePortViewModelBase
    {
        public EthernetDiagnoseViewModel(ushort channel)
            : base(channel)
        {
            Refresh();
        }
    }
}
