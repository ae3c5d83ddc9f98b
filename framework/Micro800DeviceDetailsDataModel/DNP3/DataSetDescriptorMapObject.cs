namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using System;
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The DNP3 data set descriptors of the controller (instance 0xFFFF).
    /// </summary>
    [Serializable]
    public class DataSetDescriptorMapObject : CIPObject
    {
        public DataSetDescriptorMapObject()
            : base(SuperTDBConstants.GUID_DataSetDescriptorMap, 0xFFFF)
        {
            DescriptorTable = new List<DataSetDescriptorItem>();
        }

        public List<DataSetDescriptorItem> DescriptorTable { get; private set; }
    }
}
