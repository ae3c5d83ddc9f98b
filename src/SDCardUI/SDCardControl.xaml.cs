/*
 * Code-behind for an SD card settings view whose only logic runs when the mouse enters the
 * control: it looks up the help topic registered under the control's key and makes it the active
 * context-help keyword.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorvaZa.GarriTia.CCWHelpContext;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SDCardUI
{
    /// <summary>
    /// Interaction logic for SDCardControl.xaml
    /// </summary>
    public partial class SDCardControl : UserControl
    {
        #region Constructor
        public SDCardControl()
        {
            this.InitializeComponent();
        }
        #endregion Constructor

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            string componentKey = "SDCardControl";
            string helpTopic = HelpTopicProvider.Instance.GetTopic(componentKey);
            CCWHelpContextProvider.Instance.SetKeyword(helpTopic);
        }

    }
}
