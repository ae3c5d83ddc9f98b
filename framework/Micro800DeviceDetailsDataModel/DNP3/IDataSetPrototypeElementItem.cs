namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata.DNP3;

    /// <summary>
    /// One element of a DNP3 data set prototype.
    /// </summary>
    public interface IDataSetPrototypeElementItem
    {
        DescriptorCodeEnum DescriptorCode { get; set; }

        string Name { get; set; }

        string DataType { get; set; }
    }
}
