namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The ASCII driver settings of one serial channel; the instance is the channel id.
    /// </summary>
    [Serializable]
    public class ASCIIComDriverObject : CIPObject
    {
        public ASCIIComDriverObject(ushort channel)
            : base(SuperTDBConstants.GUID_ASCIIComDriver, channel)
        {
        }

        public enum eDeletionMode : byte
        {
            Ignore = 0,
            SimulateCRT = 1,
            SimulateDeletePrinter = 2
        }

        public eDeletionMode DeletionMode { get; set; }

        /// <summary>
        /// The position of the control line in the page's list: no handshake, full duplex, half duplex.
        /// </summary>
        public int ControlLine { get; set; }

        public bool XOnXOff { get; set; }

        public bool EchoMode { get; set; }

        public byte AppendChar1 { get; set; } = 0x0D;

        public byte AppendChar2 { get; set; } = 0x0A;

        public byte TermChar1 { get; set; } = 0x0D;

        public byte TermChar2 { get; set; } = 0xFF;

        public ushort RTSSendDelay { get; set; }

        public ushort RTSOffDelay { get; set; }
    }
}
