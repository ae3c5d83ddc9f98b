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
        private DatalogViewModel viewModel;

        public DatalogControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the page's view model; an object of another type is ignored.
        /// </summary>
        public void SetDataContextProperty(object dataContext)
        {
            var model = dataContext as DatalogViewModel;
            if (model != null)
            {
                viewModel = model;
            }
        }

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            string topic = HelpTopicProvider.Instance.GetTopic("DatalogControl");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
    }
}
