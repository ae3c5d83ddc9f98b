namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The DF1 (CIP serial) driver settings of one serial channel; the instance is the channel id.
    /// </summary>
    [Serializable]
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

        public eDF1HardwareImplementation HardwareImplementation { get; set; }

        public ushort StationAddress { get; set; } = 1;

        /// <summary>
        /// Error detection: 0 BCC, 1 CRC.
        /// </summary>
        public int ErrorDetection { get; set; } = 1;

        /// <summary>
        /// Embedded responses: 0 auto detect, 1 enabled.
        /// </summary>
        public int EmbeddedResponses { get; set; }

        /// <summary>
        /// Polling mode of a half-duplex master: 0 message based (slave cannot initiate), 1 message based (slave can
        /// initiate), 2 standard (single message transfer per node scan), 3 standard (multiple message transfer).
        /// </summary>
        public int PollingMode { get; set; }

        public bool EOTSuppression { get; set; }

        public bool DuplicatePacketDetection { get; set; } = true;

        public ushort AckTimeout { get; set; } = 50;

        public ushort ENQRetries { get; set; } = 3;

        public ushort ReplyMessageTimeout { get; set; } = 50;

        public ushort NAKRetries { get; set; } = 3;

        public ushort TransmitRetries { get; set; } = 3;

        public ushort PollTimeout { get; set; } = 50;

        public ushort MessageRetries { get; set; } = 3;

        public ushort PreTransmitDelay { get; set; }

        public ushort DCDWaitDelay { get; set; }

        public ushort RTSOffDelay { get; set; }

        public ushort RTSSendDelay { get; set; }

        public ushort NormalHigh { get; set; }

        public ushort NormalLow { get; set; }

        public ushort NormalPollGroupSize { get; set; }

        public ushort PriorityHigh { get; set; }

        public ushort PriorityLow { get; set; }

        public bool StoreAndForward { get; set; }

        /// <summary>
        /// Where the store-and-forward table lives: 0 a variable of the program.
        /// </summary>
        public int StoreAndForwardType { get; set; }

        /// <summary>
        /// The variable that holds the store-and-forward table.
        /// </summary>
        public string StoreAndForwardVariable { get; set; } = string.Empty;
    }
}
