namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata.DNP3;

    /// <summary>
    /// One element of a DNP3 data set prototype.
    /// </summary>
    [Serializable]
    public class DataSetPrototypeElementItem : IDataSetPrototypeElementItem
    {
        public DescriptorCodeEnum DescriptorCode { get; set; }

        public string Name { get; set; }

        public string DataType { get; set; }
    }
}
