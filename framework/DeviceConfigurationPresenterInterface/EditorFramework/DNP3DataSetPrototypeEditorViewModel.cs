/*
 * Edits one DNP3 data set prototype by giving a shared data set editor base its prototype-specific
 * hooks: the item's name, its element list, a new element for a descriptor code, and lookups in
 * the prototype table of the device's data set prototype map. The map is looked up again on every
 * use, so each hook works against the table the device holds at that moment.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EditorFramework
{
    using System.Collections.Generic;
    using System.Linq;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata.DNP3;

    /// <summary>
    /// The editor of one DNP3 data set prototype: its name and its elements (code, name, data type).
    /// </summary>
    public class DNP3DataSetPrototypeEditorViewModel : DNP3DataSetEditorViewModelBase<IDataSetPrototypeItem, IDataSetPrototypeElementItem>
    {
        public DNP3DataSetPrototypeEditorViewModel(EditorViewModelContext context)
            : base(context)
        {
            UpdateDataObjects();
        }

        protected override bool IsPrototype
        {
            get { return true; }
        }

        protected override string ItemName
        {
            get { return Item.Name; }
            set { Item.Name = value; }
        }

        protected override IEnumerable<string> OtherNames
        {
            // The edited item is left out by reference, so its own current name is never reported
            // as taken; with no map the list is empty.
            get { return Map == null ? Enumerable.Empty<string>() : Map.PrototypeTable.Where(p => p != Item).Select(p => p.Name); }
        }

        private static DataSetPrototypeMapObject Map
        {
            // The 'as' cast gives null when no object is found or the found one is of another
            // type, and every caller checks for that.
            get { return DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_DataSetPrototypeMap, 0xFFFF) as DataSetPrototypeMapObject; }
        }

        protected override IList<IDataSetPrototypeElementItem> ItemElements
        {
            get { return Item.Elements; }
        }

        protected override IDataSetPrototypeItem CurrentItem(IDataSetPrototypeItem item)
        {
            // Matches by Index, so an entry replaced by another object with the same index is
            // still found; FirstOrDefault gives null when no entry has that index, and without a
            // map the given item is returned unchanged.
            return Map == null ? item : Map.PrototypeTable.FirstOrDefault(p => p.Index == item.Index);
        }

        protected override IDataSetPrototypeElementItem CreateElement(DescriptorCodeEnum code)
        {
            // A new element is named after the text of its code's enum member and starts with an
            // empty data type.
            return new DataSetPrototypeElementItem { DescriptorCode = code, Name = code.ToString(), DataType = string.Empty };
        }

        protected override DescriptorCodeEnum CodeOf(IDataSetPrototypeElementItem element)
        {
            return element.DescriptorCode;
        }
    }
}
