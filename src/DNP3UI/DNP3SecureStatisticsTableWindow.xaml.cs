using System.Windows;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    /// <summary>
    /// The dialog of the DNP3 security statistics thresholds; OK writes the edited thresholds back.
    /// </summary>
    public partial class DNP3SecureStatisticsTableWindow : Window
    {
        public DNP3SecureStatisticsTableWindow()
        {
            InitializeComponent();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            tableDataGrid.CommitEdit(System.Windows.Controls.DataGridEditingUnit.Row, true);
            var viewModel = DataContext as DNP3SecureStatisticsTableViewModel;
            if (viewModel != null)
            {
                viewModel.Apply();
            }

            DialogResult = true;
        }
    }
}
