using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorvaZa.GarriTia.CCWHelpContext;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MotionUI
{
    /// <summary>
    /// Interaction logic for MotionAxisMotorLoadControl.xaml: the Motor and Load page of a PTO axis.
    /// </summary>
    public partial class MotionAxisMotorLoadControl : UserControl
    {
        public MotionAxisMotorLoadControl()
        {
            InitializeComponent();
        }

        private MotionAxisMotorLoadConfigViewModel ViewModel
        {
            get { return DataContext as MotionAxisMotorLoadConfigViewModel; }
        }

        /// <summary>
        /// Opens the Motor and Load page of the paired feedback axis, which shares these settings.
        /// </summary>
        private void PairedFBAxisLink_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel != null && ViewModel.LogicalFBAxisId != 0)
            {
                FeaturePagesUIFactory.Instance.NavigateTo(SuperTDBConstants.CAT_FBMotionAxisMotorLoad, ViewModel.LogicalFBAxisId);
            }
        }

        /// <summary>
        /// Forwards each edit of the position unit as it is typed.
        /// </summary>
        private void cboUserDefinedPosition_TextChanged(object sender, TextChangedEventArgs e)
        {
            DeviceConfigurationPresenterInterface.CCWViewModelBase.NotifyControlTextChange<RA.CCW.CustomControls.EditableComboBox>(sender);
        }

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            string helpTopic = HelpTopicProvider.Instance.GetTopic("MotionAxisMotorLoadControl");
            CCWHelpContextProvider.Instance.SetKeyword(helpTopic);
        }
    }
}
