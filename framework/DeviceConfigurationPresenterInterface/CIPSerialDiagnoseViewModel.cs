namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    /// <summary>
    /// The CIP serial (DF1) counters of a serial channel.
    /// </summary>
    public class CIPSerialDiagnoseViewModel : NetworkDiagnosePortViewModelBase
    {
        public CIPSerialDiagnoseViewModel(ushort channel)
            : base(channel)
        {
            Refresh();
        }
    }
}
