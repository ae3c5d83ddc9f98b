namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI.DataSet
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Class which encapsulates template selector logic
    /// </summary>
    public class ComboBoxItemTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets Selected template from XAML
        /// </summary>
        public DataTemplate SelectedTemplate { get; set; }

        /// <summary>
        /// Gets or sets Drop down template from XAML
        /// </summary>
        public DataTemplate DropDownTemplate { get; set; }

        /// <summary>
        /// Returns the appropriate template form SelectTemplate method
        /// </summary>
        /// <param name="item">The data object for which to select the template.</param>
        /// <param name="container">The data-bound object.</param>
        /// <returns>returns datatemplate object</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The template is picked by where the item is shown: inside a ComboBoxItem means the
            // drop-down list, otherwise the selection box.
            while (container != null)
            {
                // The walk starts at the parent, so the container itself is never tested; it ends
                // when the root returns a null parent.
                container = VisualTreeHelper.GetParent(container);
                if (container is ComboBoxItem)
                {
                    return this.DropDownTemplate;
                }
            }

            return this.SelectedTemplate;
        }
    }
}
