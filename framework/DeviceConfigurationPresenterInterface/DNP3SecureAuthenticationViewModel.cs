namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    /// <summary>
    /// The secure authentication section of the DNP3 slave page.
    /// </summary>
    public class DNP3SecureAuthenticationViewModel : DNP3SlaveSectionViewModel
    {
        public bool IsSecureAuthenticationEnabled
        {
            get { return Slave != null && Slave.SecureAuthenticationEnabled; }
            set { Change(value, IsSecureAuthenticationEnabled, v => Slave.SecureAuthenticationEnabled = v); }
        }
    }
}
