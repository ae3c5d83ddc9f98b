namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.LCDModuleUI
{
    #region Using...
    using System;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.LCDModule;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SDCard;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    #endregion

    /// <summary>
    /// Defines the <see cref="LCDModulePageCreator" />.
    /// </summary>
    public class LCDModulePageCreator : IFeaturePageCreator
    {
        private LCDModuleViewModel lcdViewModel;

        /// <summary>
        /// GetControl method implementation.
        /// </summary>
        /// <param name="tag">tag value.</param>
        /// <returns>object value.</returns>
        public System.Windows.Controls.UserControl GetControl(DeviceInfoTreeTag tag)
        {
            // A null tag throws here. A tag for any other category gives no control.
            if (tag.Category != SuperTDBConstants.CAT_LCDModule)
            {
                return null;
            }

            lcdViewModel = new LCDModuleViewModel();
            // Data objects are updated here before the SD card view model is set, while
            // GetViewModel sets it first. Code in UpdateDataObjects that depends on the SD card
            // view model behaves differently between these two paths.
            lcdViewModel.UpdateDataObjects();
            lcdViewModel.SetMemoryCardViewModel(FeaturePagesUIFactory.Instance.GetViewModel(SuperTDBConstants.CAT_SDCard) as SDCardViewModel);

            var lcdControl = new LCDModuleControl();
            lcdControl.DataContext = lcdViewModel;
            lcdViewModel.HookUpViewForCleanUp(lcdControl);

            return lcdControl;
        }

        /// <summary>
        /// ResetControl method implementation.
        /// </summary>
        public void ResetControl()
        {
            if (lcdViewModel != null)
            {
                lcdViewModel.UpdateDataObjects();
            }
        }

        /// <summary>
        /// GetViewModel based on FeaturePageCategory method implementation.
        /// </summary>
        /// <param name="FeaturePageCategory">Category value.</param>
        /// <returns>instance of CCWViewModelBase class.</returns>
        public CCWViewModelBase GetViewModel(System.Guid FeaturePageCategory)
        {
            // A view model already made (by GetControl) is kept, so ResetControl still refreshes
            // the one bound to the page.
            lcdViewModel = lcdViewModel ?? new LCDModuleViewModel();
            lcdViewModel.SetMemoryCardViewModel(FeaturePagesUIFactory.Instance.GetViewModel(SuperTDBConstants.CAT_SDCard) as SDCardViewModel);
            lcdViewModel.UpdateDataObjects();
            return lcdViewModel;
        }
    }
}
