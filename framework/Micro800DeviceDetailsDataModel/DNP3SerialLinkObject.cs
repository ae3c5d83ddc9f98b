namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The DNP3 slave settings of one serial channel; the instance is the channel id.
    /// </summary>
    [Serializable]
    public class DNP3SerialLinkObject : CIPObject
    {
        public const int MasterCount = 5;

        public DNP3SerialLinkObject(ushort channel)
            : base(SuperTDBConstants.GUID_DNP3SerialLink, channel)
        {
            MasterNodes = new ushort[MasterCount];
        }

        public ushort NodeAddress { get; set; } = 4;

        public bool MasterAddressValidation { get; set; }

        public bool SelfAddress { get; set; }

        /// <summary>
        /// Node addresses of the masters that may talk to the slave.
        /// </summary>
        public ushort[] MasterNodes { get; private set; }

        public ushort ConfirmationTimeout { get; set; } = 10000;

        public bool RequestLLConfirmation { get; set; }

        public bool SendLLConfirmation { get; set; }

        public ushort MessageRetries { get; set; }

        public ushort RTSOffDelay { get; set; }

        public ushort MaxRandomDelay { get; set; }

        public ushort PreTransmitDelay { get; set; }

        public ushort RTSSendDelay { get; set; }
    }
}
