namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Datalog
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// View model of the data log page: the data sets, the variables of the selected set, and the project
    /// variables that can be dragged onto a set.
    /// </summary>
    public class DatalogViewModel : DataSetViewModelBase
    {
        public DatalogViewModel()
            : base(DataSetConfiguration.DatalogClassId, "DataSet")
        {
        }
    }
}
