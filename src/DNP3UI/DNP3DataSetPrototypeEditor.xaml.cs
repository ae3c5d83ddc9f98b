using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EditorFramework;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    /// <summary>
    /// The editor of one DNP3 data set prototype: its name and its elements.
    /// </summary>
    public partial class DNP3DataSetPrototypeEditor : UserControl
    {
        public DNP3DataSetPrototypeEditor()
        {
            InitializeComponent();
        }

        private void OnCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            var viewModel = DataContext as DNP3DataSetPrototypeEditorViewModel;
            if (viewModel != null && e.EditAction == DataGridEditAction.Commit)
            {
                viewModel.ElementEdited();
            }
        }
    }
}
