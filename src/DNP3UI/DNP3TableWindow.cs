using System.Windows;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    /// <summary>
    /// Base of the table dialogs of the DNP3 slave page: OK commits the edited row of the "tableDataGrid" grid,
    /// writes the table back through its view model and closes the dialog with true.
    /// </summary>
    public class DNP3TableWindow : Window
    {
        protected void OkButton_Click(object sender, RoutedEventArgs e)
        {
            var grid = FindName("tableDataGrid") as DataGrid;
            grid?.CommitEdit(DataGridEditingUnit.Row, true);
            (DataContext as DNP3TableViewModel)?.Apply();
            DialogResult = true;
        }
    }
}
