/*
 * A user control whose mouse handler maps the control's Name to a help topic and sets that topic
 * as the current help keyword.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for MotionAxisStatusMonitorControl.xaml
    /// </summary>
    public partial class MotionAxisStatusMonitorControl : UserControl
    {
        public MotionAxisStatusMonitorControl()
        {
            InitializeComponent();
        }

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            // The lookup key is this element's Name, so the topic shown depends on the name given
            // to the control.
            string topicName = CCWHelpContext.HelpTopicProvider.Instance.GetTopic(Name);
            CCWHelpContext.CCWHelpContextProvider.Instance.SetKeyword(topicName);
        }
    }
}
