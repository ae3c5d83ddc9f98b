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
        public RecipeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Makes the page's view model the data context; an object of another type is ignored.
        /// </summary>
        public void SetDataContextProperty(object dataContext)
        {
            if (dataContext is RecipeViewModel)
            {
                DataContext = dataContext;
            }
        }

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            string topic = HelpTopicProvider.Instance.GetTopic("RecipeControl");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
    }
}
