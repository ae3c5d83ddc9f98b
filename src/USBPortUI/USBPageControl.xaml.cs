namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.USBPortUI
{
    using System.Windows.Controls;
    using TorvaZa.GarriTia.CCWHelpContext;

    /// <summary>
    /// Interaction logic for USBPageControl.xaml
    /// </summary>
    public partial class USBPageControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="USBPageControl" /> class.
        /// </summary>
        public USBPageControl()
        {
            // Builds the XAML tree and wires MouseEnter to OnMouseEnterHandler.
            this.InitializeComponent();
        }

        /// <summary>
        /// Called when [mouse enter handler].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseEventArgs" /> instance containing the event data.</param>
        private void OnMouseEnterHandler(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Runs on every MouseEnter of the whole control, so the help keyword is re-set each
            // time the pointer re-enters and replaces any keyword set by other pages.
            string topic = HelpTopicProvider.Instance.GetTopic("USBPageControl");
            // The topic is looked up by the fixed key "USBPageControl".
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
    }
}
