/*
 * Supplies the DNP3 data set descriptor root with its items. The base gets the map with
 * DescriptorTable as the item list, each item's own Index serves as its key, and a new descriptor
 * takes a default name built from its index.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Globalization;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EditorFramework;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;

    /// <summary>
    /// The root page of the DNP3 data set descriptors: the descriptors of the configuration.
    /// </summary>
    public class DNP3DataSetDescriptorRootViewModel : DNP3DataSetRootViewModelBase<DataSetDescriptorMapObject, DataSetDescriptorItem>
    {
        public DNP3DataSetDescriptorRootViewModel(DataSetDescriptorMapObject map)
            : base(map, m => m.DescriptorTable)
        {
        }

        protected override int IndexOf(DataSetDescriptorItem item)
        {
            return item.Index;
        }

        protected override DataSetDescriptorItem CreateItem(int index)
        {
            // Invariant culture keeps the name the same in every locale; index 3 gives
            // "Descriptor3".
            return new DataSetDescriptorItem(index) { Name = "Descriptor" + index.ToString(CultureInfo.InvariantCulture) };
        }
    }
}
