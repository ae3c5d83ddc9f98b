using System.Windows.Controls;
using System.Windows.Input;
using TorvaZa.GarriTia.CCWHelpContext;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Root page of the plug-in modules node: the module configured in each slot.
    /// </summary>
    public partial class UPRootControl : UserControl
    {
        public UPRootControl()
        {
            InitializeComponent();
        }

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            string topic = HelpTopicProvider.Instance.GetTopic("UPRootControl");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
    }
}
