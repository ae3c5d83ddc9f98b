using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for MotionHSCControl.xaml
    /// </summary>
    public partial class MotionHSCControl : UserControl
    {
        public MotionHSCControl()
        {
            this.InitializeComponent();   
        }
        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        private MotionHSCViewModel ViewModel
        {
            // Null when the DataContext is unset or is some other type; callers must check before
            // use.
            get { return this.DataContext as MotionHSCViewModel; }
        }

        /// <summary>
        /// Navigation goes through the feature page factory to the axis function block page rather
        /// than following a URI.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // check the view model object for null
            if (this.ViewModel != null)
            {
                // The axis category together with the view model's LogicalFBAxisID picks out the
                // one axis page this counter is tied to.
                FeaturePagesUIFactory.Instance.NavigateTo(SuperTDBConstants.CAT_FBAxis, ViewModel.LogicalFBAxisID);
            }
        }
    }
}
