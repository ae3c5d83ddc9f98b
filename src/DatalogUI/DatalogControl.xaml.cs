namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DatalogUI
{
    using System.Windows.Input;
    using TorvaZa.GarriTia.CCWHelpContext;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Datalog;

    /// <summary>
    /// The data log page: the data sets on the left, the variables that can be dragged onto them on the right,
    /// and the menus that manage the files on the controller.
    /// </summary>
    public partial class DatalogControl
    {
        public DatalogControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Makes the page's view model the data context; an object of another type is ignored.
        /// </summary>
        public void SetDataContextProperty(object dataContext)
        {
            if (dataContext is DatalogViewModel)
            {
                DataContext = dataContext;
            }
        }

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            string topic = HelpTopicProvider.Instance.GetTopic("DatalogControl");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
    }
}
