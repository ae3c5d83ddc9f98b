namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;

    /// <summary>
    /// The overview of all DNP3 data set prototypes.
    /// </summary>
    public class DNP3DataSetPrototypeRootViewModel : CCWViewModelBase
    {
        private readonly DataSetPrototypeMapObject map;

        public DNP3DataSetPrototypeRootViewModel(DataSetPrototypeMapObject map)
        {
            this.map = map;
        }

        public IEnumerable<DataSetPrototypeItem> Prototypes
        {
            get { return map == null ? new List<DataSetPrototypeItem>() : map.PrototypeTable; }
        }
    }
}
