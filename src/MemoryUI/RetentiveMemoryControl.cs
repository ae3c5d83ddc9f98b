/*
 * A WPF user control that loads its XAML layout and, when the mouse enters it, points the shared
 * help context at this control's topic.
 */
using System.Windows.Input;
using TorvaZa.GarriTia.CCWHelpContext;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MemoryUI
{
    /// <summary>
    /// Interaction logic for RetentiveMemoryControl.xaml
    /// </summary>
    public partial class RetentiveMemoryControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Default Constructor for the RetentiveMemoryControl
        /// </summary>
        public RetentiveMemoryControl()
        {
            this.InitializeComponent();
        }

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            // The fixed key "MemoryControl" is resolved to a topic through the shared provider
            // instance rather than passed as a keyword directly.
            string helpTopic = HelpTopicProvider.Instance.GetTopic("MemoryControl");
            CCWHelpContextProvider.Instance.SetKeyword(helpTopic);
        }
    }
}
