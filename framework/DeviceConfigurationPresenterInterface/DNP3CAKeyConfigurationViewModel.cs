namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    /// <summary>
    /// The certification authority key section of the DNP3 slave page; the key is typed as hexadecimal digits.
    /// </summary>
    public class DNP3CAKeyConfigurationViewModel : DNP3SlaveSectionViewModel
    {
        public string CAKey
        {
            get { return Slave == null ? string.Empty : Slave.CAKey; }
            set { Change(value ?? string.Empty, CAKey, v => Slave.CAKey = v); }
        }
    }
}
