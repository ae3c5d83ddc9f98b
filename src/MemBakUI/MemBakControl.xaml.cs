using System.Windows.Controls;
using System.Windows.Input;
using TorvaZa.GarriTia.CCWHelpContext;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MemBakUI
{
    /// <summary>
    /// Memory backup plug-in page: the module's real-time clock and its memory card.
    /// </summary>
    public partial class MemBakControl : UserControl
    {
        private string helpTopic = "MemBakControl";

        public MemBakControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the help topic the page gives the IDE's help when the mouse enters it; null or empty keeps the
        /// page's own.
        /// </summary>
        public void SetHelpTopic(string topic)
        {
            if (!string.IsNullOrEmpty(topic))
            {
                helpTopic = topic;
            }
        }

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            CCWHelpContextProvider.Instance.SetKeyword(HelpTopicProvider.Instance.GetTopic(helpTopic));
        }
    }
}
