namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using System;
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The DNP3 data set prototypes of the controller (instance 0xFFFF).
    /// </summary>
    [Serializable]
    public class DataSetPrototypeMapObject : CIPObject
    {
        public DataSetPrototypeMapObject()
            : base(SuperTDBConstants.GUID_DataSetPrototypeMap, 0xFFFF)
        {
            PrototypeTable = new List<DataSetPrototypeItem>();
        }

        public List<DataSetPrototypeItem> PrototypeTable { get; private set; }
    }
}
