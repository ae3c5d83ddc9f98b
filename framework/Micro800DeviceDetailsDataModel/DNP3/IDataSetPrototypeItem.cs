namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using System.Collections.Generic;

    /// <summary>
    /// A DNP3 data set prototype: a named list of elements that descriptors can take over.
    /// </summary>
    public interface IDataSetPrototypeItem
    {
        int Index { get; }

        string Name { get; set; }

        IList<IDataSetPrototypeElementItem> Elements { get; }
    }
}
