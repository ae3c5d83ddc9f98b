namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A DNP3 data set prototype of the controller; the index is its number in the prototype map.
    /// </summary>
    [Serializable]
    public class DataSetPrototypeItem : IDataSetPrototypeItem
    {
        public DataSetPrototypeItem(int index)
        {
            Index = index;
            Elements = new List<IDataSetPrototypeElementItem>();
        }

        public int Index { get; private set; }

        public string Name { get; set; }

        public IList<IDataSetPrototypeElementItem> Elements { get; private set; }
    }
}
