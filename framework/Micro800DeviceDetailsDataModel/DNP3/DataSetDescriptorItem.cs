namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A DNP3 data set descriptor of the controller; the index is its number in the descriptor map.
    /// </summary>
    [Serializable]
    public class DataSetDescriptorItem
    {
        public DataSetDescriptorItem(int index)
        {
            Index = index;
            Elements = new List<DataSetDescriptorElementItem>();
        }

        public int Index { get; private set; }

        public string Name { get; set; }

        public List<DataSetDescriptorElementItem> Elements { get; private set; }
    }
}
