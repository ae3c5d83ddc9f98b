namespace TorvaZa.GarriTia.Micro800.Banks.UserControls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;

    /// <summary>
    /// Tells that a line of a check list was checked or unchecked.
    /// </summary>
    public delegate void ItemCheckedEvent(bool isChecked);

    /// <summary>
    /// A list of check boxes: each item shows its <c>ItemName</c> with a check box bound to its <c>IsItemChecked</c>;
    /// a click on a check box raises <see cref="ItemChecked"/>.
    /// </summary>
    public class ProjectCompatibilityChecklistListView : ListView
    {
        public ProjectCompatibilityChecklistListView()
        {
            var checkBox = new FrameworkElementFactory(typeof(CheckBox));
            checkBox.SetBinding(ContentControl.ContentProperty, new Binding("ItemName"));
            checkBox.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsItemChecked") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            checkBox.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnCheckBoxClick));
            ItemTemplate = new DataTemplate { VisualTree = checkBox };
        }

        public event ItemCheckedEvent ItemChecked;

        private void OnCheckBoxClick(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            ItemChecked?.Invoke(checkBox != null && checkBox.IsChecked == true);
        }
    }
}
