using System.Windows;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    /// <summary>
    /// The dialog of the DNP3 default variations; OK writes the edited variations back.
    /// </summary>
    public partial class DNP3DefaultVariationTableWindow : Window
    {
        public DNP3DefaultVariationTableWindow()
        {
            InitializeComponent();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            tableDataGrid.CommitEdit(System.Windows.Controls.DataGridEditingUnit.Row, true);
            var viewModel = DataContext as DNP3DefaultVariationTableViewModel;
            if (viewModel != null)
            {
                viewModel.Apply();
            }

            DialogResult = true;
        }
    }
}
