namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.StartupUI
{
    using System.Windows.Controls;
    using System.Windows.Input;
    using TorvaZa.GarriTia.CCWHelpContext;

    /// <summary>
    /// Interaction logic for StartupControl.xaml: the startup settings of the controller.
    /// </summary>
    public partial class StartupControl : UserControl
    {
        public StartupControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Points the help context at this page whenever the pointer enters it.
        /// </summary>
        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            string helpTopic = HelpTopicProvider.Instance.GetTopic("StartupControl");
            CCWHelpContextProvider.Instance.SetKeyword(helpTopic);
        }
    }
}
