namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    /// <summary>
    /// The DNP3 slave channel, session and authentication counters (serial or over IP).
    /// </summary>
    public class DNP3DiagnoseViewModel : NetworkDiagnosePortViewModelBase
    {
        public DNP3DiagnoseViewModel(ushort channel)
            : base(channel)
        {
            Refresh();
        }
    }
}
