/*
 * Code-behind for a WPF user control that, on mouse enter, sets the context-help keyword to the
 * topic found for "HSCCounterZero".
 */
using System.Windows.Controls;
using TorvaZa.GarriTia.CCWHelpContext;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for HscInstruntionCounterZero.xaml
    /// </summary>
    public partial class HscInstruntionCounterZero : UserControl
    {
        public HscInstruntionCounterZero()
        {
            this.InitializeComponent();
        }
        private void OnMouseEnterHandler(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The key is constant, so repeated entries set the same topic; sender and arguments go
            // unused.
            string topic = HelpTopicProvider.Instance.GetTopic("HSCCounterZero");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
    }
}
