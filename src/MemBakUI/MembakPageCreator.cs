namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MemBakUI
{
    #region Using Directives

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interop;
    using RA.CCW.Logger;
    using TorvaZa.GarriTia.CCWUtilities;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.MemBak;
    using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.RealTimeClockUI;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    #endregion

    /// <summary>
    /// Creates the memory backup feature page and its view model.
    /// </summary>
    public class MembakPageCreator : IFeaturePageCreator
    {
        #region Data members

        /// <summary>
        /// This is the root of the view.
        /// </summary>
        private MemBakControl view;

        /// <summary>
        /// Holds the VM.
        /// </summary>
        private MemBakViewModel memBakViewModel;

        #endregion

        #region Public Methods

        /// <summary>
        /// Instantiates the view and sets up CompositeView and bind view model.
        /// </summary>
        /// <param name="tag">The selected tag.</param>
        /// <returns>An control that gets added to the right section of the CCW UI.</returns>
        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            view = new MemBakControl();
            if (tag != null)
            {
                view.SetHelpTopic(tag.HelpTopic);
            }

            // RTC Calender Implementation
            view.rtcPluginRealTimeClockControl.setDateTimeButton.Click += this.setDateTimeButton_Click;
            // The view model is created only after the click handler is attached. The handler
            // reads memBakViewModel when it runs, so clicks made before this point would fail.
            BindViewModel(view);
            return view;
        }

        /// <summary>
        /// Refreshes the control.
        /// </summary>
        public void ResetControl()
        {
            if (memBakViewModel != null)
            {
                memBakViewModel.UpdateDataObjects();
            }
        }

        /// <summary>
        /// Gets the ViewModel.
        /// </summary>
        /// <param name="FeaturePageCategory">Category this featurepage should handle.</param>
        /// <returns>ViewModel corresponding to the FeaturePageCategory.</returns>
        public CCWViewModelBase GetViewModel(System.Guid FeaturePageCategory)
        {
            // The category is ignored. This is null until GetControl has been called.
            return this.memBakViewModel;
        }

        /// <summary>
        /// Defines the set date time button operation.
        /// </summary>
        /// <param name="sender"> variable sender.</param>
        /// <param name="e"> variable e.</param>
        private void setDateTimeButton_Click(object sender, RoutedEventArgs e)
        {
            // This needs BindViewModel to have run already; otherwise memBakViewModel is null.
            SetDateTimeWindow setDateTimeWindow = new SetDateTimeWindow(memBakViewModel.GetRTCViewModel());
            WindowInteropHelper windowInteropHelper = new WindowInteropHelper(setDateTimeWindow);
            // Setting the main window as owner keeps the modal dialog above the main window, even
            // though that window is not WPF-owned.
            windowInteropHelper.Owner = MainWindowWrapper.GetMainWindow().Handle;
            setDateTimeWindow.ShowModal();
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// binds the View Model.
        /// </summary>
        /// <param name="view">object view.</param>
        private void BindViewModel(MemBakControl view)
        {
            memBakViewModel = new MemBakViewModel();
            // The RTC and SD card view models come from their own feature pages through the
            // factory. Either is null when that page gives no view model or one of another type.
            memBakViewModel.SetRTCViewModel(FeaturePagesUIFactory.Instance.GetViewModel(SuperTDBConstants.CAT_RTC) as TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.RTC.RealTimeClockViewModel);
            memBakViewModel.SetMemoryCardViewModel(FeaturePagesUIFactory.Instance.GetViewModel(SuperTDBConstants.CAT_SDCard) as TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SDCard.SDCardViewModel);
            // Data objects are loaded before the DataContext is set, so the first binding pass
            // sees current values.
            memBakViewModel.UpdateDataObjects();
            view.DataContext = memBakViewModel;
            memBakViewModel.HookUpViewForCleanUp(view);
        }
        #endregion
    }
}
