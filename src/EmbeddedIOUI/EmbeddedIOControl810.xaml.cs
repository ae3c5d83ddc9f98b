/*
 * Sets the help keyword for the embedded I/O page when the control or any element inside it takes
 * focus. The keyword is fetched from the help topic provider and handed to the help context
 * provider.
 */
using TorvaZa.GarriTia.CCWHelpContext;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.EmbeddedIOUI
{
    /// <summary>
    /// Interaction logic for EmbeddedIOControl810.xaml
    /// </summary>
    public partial class EmbeddedIOControl810 : System.Windows.Controls.UserControl
    {
        public EmbeddedIOControl810()
        {
            InitializeComponent();
            // GotFocus is a bubbling routed event, so focus moving into any child control also
            // updates the help keyword.
            this.GotFocus += EmbeddedIOControl810_GotFocus;
        }

        void EmbeddedIOControl810_GotFocus(object sender, RoutedEventArgs e)
        {
            var topic = HelpTopicProvider.Instance.GetTopic("EmbeddedIOControl810");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
    }
}
