/*
 * Code-behind for a WPF user control that, when the mouse enters, looks up the help topic for the
 * "HSCCounterOne" key and passes it to the context-help provider as the keyword.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorvaZa.GarriTia.CCWHelpContext;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for HscInstruntionCounterOne.xaml
    /// </summary>
    public partial class HscInstruntionCounterOne : UserControl
    {
        public HscInstruntionCounterOne()
        {
            this.InitializeComponent();
        }
        private void OnMouseEnterHandler(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The key is fixed, so every mouse entry sets the same topic; sender and event
            // arguments are ignored.
            string topic = HelpTopicProvider.Instance.GetTopic("HSCCounterOne");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
    }
}
