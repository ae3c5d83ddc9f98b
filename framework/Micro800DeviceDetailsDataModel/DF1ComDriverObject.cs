namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The DF1 (CIP serial) driver settings of one serial channel; the instance is the channel id.
    /// </summary>
    public class DF1ComDriverObject : CIPObject
    {
        public DF1ComDriverObject(ushort channel)
            : base(SuperTDBConstants.GUID_DF1ComDriver, channel)
        {
        }

        /// <summary>
        /// The DF1 modes. The first three are the positions of the mode list of the serial port page; RadioModem and
        /// Auto follow them there. DF1UserMode is the mode of a user protocol on the channel, which the page does not
        /// offer.
        /// </summary>
        public enum eDF1Mode
        {
            Full = 0,
            HDSlave = 1,
            HDMaster = 2,
            RadioModem = 5,
            Auto = 6,
            DF1UserMode = 7
        }

        /// <summary>
        /// The electrical interface of the DF1 link.
        /// </summary>
        public enum eDF1HardwareImplementation
        {
            RS232 = 0,
            RS485_2Wire = 1
        }

        public eDF1Mode DF1Mode { get; set; }
    }
}
