using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using System.Diagnostics.CodeAnalysis;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for HSCGeneralControl.xaml
    /// </summary>
    public partial class HSCGeneralControl : System.Windows.Controls.UserControl
    {
        public HSCGeneralControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Get the viewmodel from datacontext, it should be a GeneralHSCViewModel.
        /// If provides other types, should return null.
        /// </summary>
        private MotionHSCViewModel ViewModel
        {
            get
            {
                // Only GeneralHSCViewModel exposes the motion counter model; any other data
                // context yields null.
                if (this.DataContext is GeneralHSCViewModel)
                {
                    return (this.DataContext as GeneralHSCViewModel).MotionHscVM;
                }

                return null;
            }
        }

        private void Hyperlink_RequestNavigateCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The link only navigates in high-speed counter mode; in other modes, or with no view
            // model, the command is ignored.
            if (this.ViewModel != null && ViewModel.WorkingMode == eMotionHscMode.HighSpeedCounter)
            {
                // Goes to the axis page by its logical ID, the axis tied to this counter.
                FeaturePagesUIFactory uiFactory = FeaturePagesUIFactory.Instance;
                // navigate tot FBAxis device page
                uiFactory.NavigateTo(SuperTDBConstants.CAT_FBAxis, ViewModel.LogicalFBAxisID);
            }
        }
    }
}
