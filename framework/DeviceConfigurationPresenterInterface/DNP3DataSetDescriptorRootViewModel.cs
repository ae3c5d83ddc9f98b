namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;

    /// <summary>
    /// The overview of all DNP3 data set descriptors.
    /// </summary>
    public class DNP3DataSetDescriptorRootViewModel : CCWViewModelBase
    {
        private readonly DataSetDescriptorMapObject map;

        public DNP3DataSetDescriptorRootViewModel(DataSetDescriptorMapObject map)
        {
            this.map = map;
        }

        public IEnumerable<DataSetDescriptorItem> Descriptors
        {
            get { return map == null ? new List<DataSetDescriptorItem>() : map.DescriptorTable; }
        }
    }
}
