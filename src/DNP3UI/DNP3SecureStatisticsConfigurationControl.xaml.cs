/*
 * Opens a modal statistics table window from a button click and, only when the dialog returns
 * true, reports an edited configuration to the shared device info instance.
 */
using System.Windows;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    /// <summary>
    ///     Interaction logic for DNP3SecureStatisticsConfigurationControl.xaml
    /// </summary>
    public partial class DNP3SecureStatisticsConfigurationControl : UserControl
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="DNP3SecureStatisticsConfigurationControl" /> class.
        /// </summary>
        public DNP3SecureStatisticsConfigurationControl()
        {
            this.InitializeComponent();
        }

        private void ShowSecureStatisticsConfigThresholdWindowButton_OnClick(object sender, RoutedEventArgs e)
        {
            // A new view model is built on every click, so nothing carries over between openings.
            var viewModel = new DNP3SecureStatisticsTableViewModel();
            var window = new DNP3SecureStatisticsTableWindow
            {
                DataContext = viewModel, 
                Owner = Application.Current?.MainWindow
            };
            // ShowDialog blocks until the window closes; a null or false result changes nothing.
            var result = window.ShowDialog();
            if (result.HasValue && result.Value)
            {
                DeviceInfo.Instance.EditedConfiguationChanged(null);
            }
            // Clearing the data context detaches the view model from the closed window's bindings.
            window.DataContext = null;
        }
    }
}
