namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.EmbeddedIOUI
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for EmbeddedIOControl830.xaml
    /// </summary>
    public partial class EmbeddedIOControl830 : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmbeddedIOControl830"/> class.
        /// </summary>
        public EmbeddedIOControl830()
        {
            // Hooked after InitializeComponent so every focus change inside the page, not just on
            // the page itself, reselects this page's help topic.
            this.InitializeComponent();
            this.GotFocus += EmbeddedIOControl830_GotFocus;
        }

        private void EmbeddedIOControl830_GotFocus(object sender, RoutedEventArgs e)
        {
            // The key is the class name, so renaming the control means renaming the help topic key
            // too.
            string topic = CCWHelpContext.HelpTopicProvider.Instance.GetTopic("EmbeddedIOControl830");
            CCWHelpContext.CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
    }
}
