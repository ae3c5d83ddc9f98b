/*
 * Presents the DNP3 data set prototype table as a root page. The base class reads the rows from
 * the map's PrototypeTable and calls these hooks to index rows, create new ones and refuse their
 * deletion.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Globalization;
    using System.Linq;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EditorFramework;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata.DNP3;

    /// <summary>
    /// The root page of the DNP3 data set prototypes: the prototypes of the configuration; a prototype that a
    /// descriptor names (PTYP) cannot be deleted.
    /// </summary>
    public class DNP3DataSetPrototypeRootViewModel : DNP3DataSetRootViewModelBase<DataSetPrototypeMapObject, DataSetPrototypeItem>
    {
        public DNP3DataSetPrototypeRootViewModel(DataSetPrototypeMapObject map)
            : base(map, m => m.PrototypeTable)
        {
        }

        protected override int IndexOf(DataSetPrototypeItem item)
        {
            return item.Index;
        }

        protected override DataSetPrototypeItem CreateItem(int index)
        {
            // New rows are named from their index with invariant digits, so index 3 gives
            // Prototype3 in any culture.
            return new DataSetPrototypeItem(index) { Name = "Prototype" + index.ToString(CultureInfo.InvariantCulture) };
        }

        protected override string WhyNotDelete(DataSetPrototypeItem item)
        {
            var descriptors = DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_DataSetDescriptorMap, 0xFFFF) as DataSetDescriptorMapObject;
            // A prototype counts as used when any element of any descriptor has code PTYP and
            // names it. Without a descriptor map nothing is used, and the null result means there
            // is no reason to refuse the delete.
            bool used = descriptors != null && descriptors.DescriptorTable.SelectMany(d => d.Elements)
                .Any(e => e.DescriptorCode == DescriptorCodeEnum.PTYP && e.Variable == item.Name);
            return used ? string.Format(CultureInfo.CurrentCulture, "The prototype {0} is used by a descriptor.", item.Name) : null;
        }
    }
}
