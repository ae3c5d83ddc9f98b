using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;

using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel;
using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MotionHSCUI.Helper;
using TorvaZa.GarriTia.CCWHelpContext;
using System.Diagnostics.CodeAnalysis;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for MotionFBAxisLimitsControl.xaml
    /// </summary>
    public partial class MotionFBAxisLimitsControl : System.Windows.Controls.UserControl
    {
        public MotionFBAxisLimitsControl()
        {
            InitializeComponent();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The page can be shown with another data context; then the link does nothing instead
            // of throwing.
            MotionFBAxisLimitsConfigViewModel viewModel = DataContext as MotionFBAxisLimitsConfigViewModel;
            if (viewModel != null)
            {
                FeaturePagesUIFactory uiFactory = FeaturePagesUIFactory.Instance;
                // navigate to paired fbaxis's page
                uiFactory.NavigateTo(SuperTDBConstants.CAT_MotionAxisLimits, viewModel.PairedAxisLogicalID);
            }
        }

        /// <summary>
        /// Interception raised commands.
        /// </summary>
        /// <param name="sender">Executed Command</param>
        /// <param name="e">Parameters to the executed command </param>
        private void ElementCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // A fresh handler per command; the control itself is passed so the handler can act on
            // this page.
            MotinFBAxisCommandHandler commandHandler = new MotinFBAxisCommandHandler();
            // The command parameter is used as a text key; without one nothing happens.
            commandHandler.ElementCommand(this, e.Parameter?.ToString());
        }

        /// <summary>
        /// User enter the MotionFBAxisLimitsControl control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">e.Source is the control which user enter in </param>
        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            // Runs on every mouse enter of the whole page, so help follows the page under the
            // pointer.
            string topic = HelpTopicProvider.Instance.GetTopic("MotionFBAxisLimitsControl");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
    }
}
