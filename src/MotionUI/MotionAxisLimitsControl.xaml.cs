/*
 * User control whose mouse-enter handler looks up a help topic by a fixed key and passes it to the
 * context-help provider as the current keyword.
 */
using TorvaZa.GarriTia.CCWHelpContext;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MotionUI
{
    /// <summary>
    /// Interaction logic for MotionAxisLimitsControl.xaml
    /// </summary>
    public partial class MotionAxisLimitsControl : System.Windows.Controls.UserControl
    {
        public MotionAxisLimitsControl()
        {
            this.InitializeComponent();
        }
        void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            // The key is a literal string, so renaming this class does not change which help topic
            // is looked up.
            string helpTopic = HelpTopicProvider.Instance.GetTopic("MotionAxisLimitsControl");
            CCWHelpContextProvider.Instance.SetKeyword(helpTopic);
        }


    }
}
