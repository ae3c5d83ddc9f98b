namespace TorvaZa.GarriTia.Micro800DeviceDetailsMetadata
{
    /// <summary>
    /// One row of the plug-in module table: a module type's physical id, catalog number and number of channels.
    /// </summary>
    public class UPModuleType
    {
        public UPModuleType(PhysicalModuleID physicalID, string catalogNumber, int channelCount)
        {
            PhysicalID = physicalID;
            CatalogNumber = catalogNumber;
            ChannelCount = channelCount;
        }

        public PhysicalModuleID PhysicalID { get; private set; }

        public string CatalogNumber { get; private set; }

        public int ChannelCount { get; private set; }
    }
}
