using System.Windows.Controls;
using System.Windows.Input;
using TorvaZa.GarriTia.CCWHelpContext;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.UPModuleUI
{
    /// <summary>
    /// General page of one plug-in slot: the slot and the identity of the module configured there.
    /// </summary>
    public partial class UPGeneralControl : UserControl
    {
        public UPGeneralControl()
        {
            InitializeComponent();
        }

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            string topic = HelpTopicProvider.Instance.GetTopic("UPGeneralControl");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
    }
}
