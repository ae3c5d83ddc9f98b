using Microsoft.VisualStudio.PlatformUI;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel;
using System.Windows;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for CopySettingsFromWindow.xaml
    /// </summary>
    public partial class CopySettingsFromWindow : DialogWindow
    {
        /// <summary>
        /// View model for the dialog, created per window and used as its data context.
        /// </summary>
        CopySettingsFromConfigViewModel vm;

        public CopySettingsFromWindow(ushort logicalID)
        {
            InitializeComponent();
            // The logical ID is passed straight to the view model, which decides which controllers
            // are offered as copy sources.
            vm = new CopySettingsFromConfigViewModel(logicalID);
            DataContext = vm;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // OK copies the chosen axis's settings and closes the window; Cancel (IsCancel) closes it unchanged.
            vm.Copy();
            this.Close();
           
        }
    }
}
