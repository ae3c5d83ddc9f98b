namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Recipe
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// View model of the recipe page: the recipes (data sets), the variables of the selected recipe, and the project
    /// variables that can be dragged onto a recipe.
    /// </summary>
    public class RecipeViewModel : DataSetViewModelBase
    {
        public RecipeViewModel()
            : base(DataSetConfiguration.RecipeClassId, "Recipe")
        {
        }
    }
}
