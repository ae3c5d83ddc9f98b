namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The ASCII driver settings of one serial channel; the instance is the channel id.
    /// </summary>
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
    }
}
