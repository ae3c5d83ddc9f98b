namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DataProtectionUI
{
    using System.Windows;
    using RA.CCW.Framework.Types;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.DataProtection;

    /// <summary>
    /// The data protection window; its DataContext is the DataProtectionViewModel.
    /// </summary>
    public partial class DataProtectionWindow
    {
        public DataProtectionWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The item the window was opened to show; null when opened without a target.
        /// </summary>
        public DataProtectionPageControlNavigationContext NavigationContext { get; set; }

        private void DataProtectionWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as DataProtectionViewModel;
            if (viewModel != null)
            {
                viewModel.Load(NavigationContext == null ? null : NavigationContext.ItemName);
                if (viewModel.SelectedItem != null)
                {
                    ProtectionDataGrid.ScrollIntoView(viewModel.SelectedItem);
                }
            }
        }
    }
}
