namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The DNP3 object mapping of the controller (instance 0xFFFF).
    /// </summary>
    public class DNP3ObjectMapObject : CIPObject
    {
        public DNP3ObjectMapObject()
            : base(SuperTDBConstants.GUID_DNP3ObjectMap, 0xFFFF)
        {
            MappingTable = new List<DNP3MappingItem>();
        }

        public List<DNP3MappingItem> MappingTable { get; private set; }
    }
}
