namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata.DNP3;

    /// <summary>
    /// One element of a DNP3 data set descriptor: its code, its name and, for a data element, the variable that
    /// gives its value (for a prototype element, the prototype's name).
    /// </summary>
    [Serializable]
    public class DataSetDescriptorElementItem
    {
        public DescriptorCodeEnum DescriptorCode { get; set; }

        public string Name { get; set; }

        public string Variable { get; set; }
    }
}
