/*
 * Opens a modal default-variation table editor from a button. The click builds a table view model
 * from the slave view model in DataContext and shows it in a dialog. A configuration edit is
 * reported only when the dialog is accepted.
 */
using System.Windows;
using System.Windows.Controls;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    /// <summary>
    /// Interaction logic for DNP3DefaultVariationControl.xaml
    /// </summary>
    public partial class DNP3DefaultVariationControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DNP3DefaultVariationControl"/> class.
        /// </summary>
        public DNP3DefaultVariationControl() => this.InitializeComponent();


        private DNP3DefaultVariationViewModel ViewModel
        {
            // Requires DataContext to be a DNP3SlaveViewModel; the cast is evaluated on each
            // access.
            get { return ((DNP3SlaveViewModel)this.DataContext).DNP3DefaultVariationViewModel; }
        }

        #region Methods

        private void DefaultVariationTableButton_Click(object sender, RoutedEventArgs e)
		{
            DNP3DefaultVariationTableViewModel viewModel = new DNP3DefaultVariationTableViewModel(this.ViewModel.ApplicationLayerObject);
            DNP3DefaultVariationTableWindow window = new DNP3DefaultVariationTableWindow() { DataContext = viewModel, Owner = Application.Current?.MainWindow };
			// ShowDialog returns true only when the window sets DialogResult to true.
			if (window.ShowDialog() == true)
			{
				DeviceInfo.Instance.EditedConfiguationChanged(null);
			}
			// Detaches the closed window from the view model.
			window.DataContext = null;
		}
		#endregion Methods
	}
}
