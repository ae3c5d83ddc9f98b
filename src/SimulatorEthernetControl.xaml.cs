/*
 * A WPF user control that tells its view model when it loads and unloads, and sets a help keyword
 * when the mouse enters. The view model comes only from SetDataContextProperty, so load and unload
 * notifications are skipped until that call.
 */
namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages {
    
    
    /// <summary>
    /// SimulatorEthernetControl
    /// </summary>
    public partial class SimulatorEthernetControl : System.Windows.Controls.UserControl {
        
        private TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SimulatorEthernetControlViewModel ethernetControlViewModel;
        
        public SimulatorEthernetControl() {
            this.InitializeComponent();
        }
        
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            if ((this.ethernetControlViewModel != null)) {
               this.ethernetControlViewModel.UpdatePageShown();
            }
        }
        
        private void UserControl_Unloaded(object sender, System.Windows.RoutedEventArgs e) {
            if ((this.ethernetControlViewModel != null)) {
               this.ethernetControlViewModel.UpdatePageShown(false);
            }
        }
        
        public void SetDataContextProperty(object dataContext) {
            // Arguments of any other type, including null, are ignored and leave any view model
            // stored earlier in place.
            if (dataContext is TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SimulatorEthernetControlViewModel) {
                this.ethernetControlViewModel = dataContext as TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SimulatorEthernetControlViewModel;
            }
        }
        
        private void OnMouseEnterHandler(object sender, System.Windows.Input.MouseEventArgs e) {
            // The help topic is looked up by the fixed key "SimulatorEthernetControl" and then
            // passed to the help context as its keyword.
            string controlTopic = TorvaZa.GarriTia.CCWHelpContext.HelpTopicProvider.Instance.GetTopic("SimulatorEthernetControl");
            TorvaZa.GarriTia.CCWHelpContext.CCWHelpContextProvider.Instance.SetKeyword(controlTopic);
        }
    }
}
