namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    /// <summary>
    /// The socket counters of the Ethernet port: sockets, TCP connections, UDP datagrams, reads and writes.
    /// </summary>
    public class SocketCounterViewModel : NetworkDiagnosePortViewModelBase
    {
        public SocketCounterViewModel(ushort channel)
            : base(channel)
        {
            Refresh();
        }
    }
}
