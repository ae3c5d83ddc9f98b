namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    /// <summary>
    /// The Modbus RTU counters of a serial channel.
    /// </summary>
    public class ModbusRTUDiagnoseViewModel : NetworkDiagnosePortViewModelBase
    {
        public ModbusRTUDiagnoseViewModel(ushort channel)
            : base(channel)
        {
            Refresh();
        }
    }
}
