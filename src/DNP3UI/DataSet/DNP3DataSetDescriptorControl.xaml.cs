using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI.DataSet
{
    /// <summary>
    /// The editor of one DNP3 data set descriptor: its name and its elements.
    /// </summary>
    public partial class DNP3DataSetDescriptorControl : UserControl
    {
        public DNP3DataSetDescriptorControl()
        {
            InitializeComponent();
        }

        private void OnCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            var viewModel = DataContext as DNP3DataSetDescriptorViewModel;
            if (viewModel != null && e.EditAction == DataGridEditAction.Commit)
            {
                viewModel.ElementEdited();
            }
        }
    }
}
