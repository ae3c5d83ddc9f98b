namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.EmbeddedIOUI
{
    using System.Windows.Controls;
    using System.Windows.Markup;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EmbeddedIO;
    using RA.CCW.Micro800Controller;

    /// <summary>
    /// Factory class for the EmbeddedIO feature page.
    /// </summary>
    public class EmbeddedIOPageCreator : IFeaturePageCreator
    {
        /// <summary>
        /// Instance of the view model for EmbeddedIO.
        /// </summary>
        private EmbeddedIOViewModel ioViewModel;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="EmbeddedIOPageCreator"/> class.
        /// </summary>
        public EmbeddedIOPageCreator()
        {
            // Stays null until GetControl binds a view; ResetControl and GetViewModel rely on
            // that.
            this.ioViewModel = null;
        }

        /// <summary>
        /// Instantiate the corresponding UI control to the EmbeddedIO.
        /// </summary>
        /// <returns>
        /// User control Representation for the EmbeddedIO.
        /// </returns>
        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            UserControl control = null;

            if (DeviceInfo.Instance.Controller.IsMicro810())
            {
                // Note: Embedded Inputs on 810 are HW only and read only
                control = new EmbeddedIOControl810();
            }
            else if (DeviceInfo.Instance.Controller.IsMicro830() || DeviceInfo.Instance.Controller.IsMicro850()
                || DeviceInfo.Instance.Controller.IsMicro870())
            {
                control = new EmbeddedIOControl830();
            }
            else if (DeviceInfo.Instance.Controller.IsMicro820())
            {
                control = new EmbeddedIOControl820();
            }
            // For any other controller model, control stays null: no view model is bound and the
            // family gets no page.
            if (control != null)
            {
                this.BindViewModel(control);
            }

            return control;
        }

        /// <summary>
        /// Request from PageManager to reset feature page MVVM. Expected in container when available and possible.
        /// </summary>
        public void ResetControl()
        {
            // Before the first GetControl call there is no view model yet, so a reset then does
            // nothing.
            if (this.ioViewModel != null)
            {
                this.ioViewModel.UpdateDataObjects();
            }
        }

        /// <summary>
        /// Provides the relevant view model associated with the given feature page category.
        /// </summary>
        /// <param name="FeaturePageCategory">Feature page category.</param>
        /// <returns>View model object if found, ref'ing view's data context associated with given ID; null otherwise.</returns>
        public CCWViewModelBase GetViewModel(System.Guid FeaturePageCategory)
        {
            // The category is ignored; this creator serves one view model, the one from the last
            // GetControl call, or null before the first.
            return this.ioViewModel;
        }

        /// <summary>
        /// Binds the view model data to the user control.
        /// </summary>
        private void BindViewModel(UserControl view)
        {
            // attach vm
            if (view is EmbeddedIOControl810)
            {
                // Each control type gets its own view model subclass; the view type alone decides
                // which one is built here.
                this.ioViewModel = new EmbeddedIOViewModel810(DeviceInfo.Instance, ConnectedController.Instance);
            }
            else if (view is EmbeddedIOControl830)
            {
                this.ioViewModel = new EmbeddedIOViewModel830(DeviceInfo.Instance, ConnectedController.Instance);
            }
            else if (view is EmbeddedIOControl820)
            {
                this.ioViewModel = new EmbeddedIOViewModel820(DeviceInfo.Instance, ConnectedController.Instance);
            }
            // Data objects are loaded before the view model becomes the DataContext, so bindings
            // never see it unfilled.
            this.ioViewModel.UpdateDataObjects();
            view.DataContext = this.ioViewModel;

            // some extra adjustments for specific view model instances
            if (this.ioViewModel is EmbeddedIOViewModel830)
            {
                // Must run after UpdateDataObjects so InputLatches holds its final count; latch
                // rows exist only on the 830 view.
                AdjustHeight(view, this.ioViewModel as EmbeddedIOViewModel830);
            }

            // handler for CCWControlCleanUp event
            this.ioViewModel.HookUpViewForCleanUp(view);
        }

        /// <summary>
        /// Adjusts the minimum height of the page.
        /// </summary>
        /// <param name="view">User control to adjust.</param>
        /// <param name="vm">View model holding the input latches.</param>
        private void AdjustHeight(UserControl view, EmbeddedIOViewModel830 vm)
        {
            // this adjustment is needed to prevent the window from expanding and also compacting 
            // with the tree explorer window when the Latch item control is displayed or otherwise
            double latchHeight = vm.InputLatches.Count * 35.5;
            // Only ever raises MinHeight, keeping any larger minimum already set. Example: 4
            // latches give 4 * 35.5 = 142, which replaces a MinHeight of 100 but not one of 200.
            view.MinHeight = latchHeight > view.MinHeight ? latchHeight : view.MinHeight;
        }
    }
}
