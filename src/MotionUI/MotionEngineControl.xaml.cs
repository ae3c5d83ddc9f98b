using System.Windows.Controls;
using System.Windows.Input;
using TorvaZa.GarriTia.CCWHelpContext;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MotionUI
{
    /// <summary>
    /// Interaction logic for MotionEngineControl.xaml: the motion engine page, listing the configured PTO and
    /// feedback axes.
    /// </summary>
    public partial class MotionEngineControl : UserControl
    {
        public MotionEngineControl()
        {
            InitializeComponent();
        }

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            string helpTopic = HelpTopicProvider.Instance.GetTopic("MotionEngineControl");
            CCWHelpContextProvider.Instance.SetKeyword(helpTopic);
        }
    }
}
