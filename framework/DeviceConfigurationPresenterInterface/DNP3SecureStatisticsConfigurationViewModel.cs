namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    /// <summary>
    /// The security statistics section of the DNP3 slave page.
    /// </summary>
    public class DNP3SecureStatisticsConfigurationViewModel : DNP3SlaveSectionViewModel
    {
        public bool IsSecureStatisticsEnabled
        {
            get { return Slave != null && Slave.SecureStatisticsEnabled; }
            set { Change(value, IsSecureStatisticsEnabled, v => Slave.SecureStatisticsEnabled = v); }
        }

        /// <summary>
        /// The event class (1 to 3) of the statistics events.
        /// </summary>
        public int StatisticsClass
        {
            get { return Slave == null ? 0 : Slave.SecureStatisticsClass; }
            set { Change(System.Math.Max(0, value), StatisticsClass, v => Slave.SecureStatisticsClass = (byte)v); }
        }
    }
}
