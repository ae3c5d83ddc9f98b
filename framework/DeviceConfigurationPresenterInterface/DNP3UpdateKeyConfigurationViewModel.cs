namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    /// <summary>
    /// The update key section of the DNP3 slave page; the key is typed as hexadecimal digits.
    /// </summary>
    public class DNP3UpdateKeyConfigurationViewModel : DNP3SlaveSectionViewModel
    {
        public string UpdateKey
        {
            get { return Slave == null ? string.Empty : Slave.UpdateKey; }
            set { Change(value ?? string.Empty, UpdateKey, v => Slave.UpdateKey = v); }
        }
    }
}
