namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.RecipeUI
{
    using System.Windows.Input;
    using TorvaZa.GarriTia.CCWHelpContext;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Recipe;

    /// <summary>
    /// The recipe page: the recipes on the left, the variables that can be dragged onto them on the right,
    /// and the menus that manage the files on the controller.
    /// </summary>
    public partial class RecipeControl
    {
        private RecipeViewModel viewModel;

        public RecipeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the page's view model; an object of another type is ignored.
        /// </summary>
        public void SetDataContextProperty(object dataContext)
        {
            var model = dataContext as RecipeViewModel;
            if (model != null)
            {
                viewModel = model;
            }
        }

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            string topic = HelpTopicProvider.Instance.GetTopic("RecipeControl");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
    }
}
