using System;
using System.Windows.Controls;
using TorvaZa.GarriTia.CCWSingletons;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion;
using TorvaZa.GarriTia.InfoModelBase;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MemoryUI;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MotionUI
{
    /// <summary>
    /// Builds the memory page only for the memory category and keeps one view model that
    /// GetViewModel and ResetControl share.
    /// </summary>
    public class MemoryPageCreator : IFeaturePageCreator
    {
        private MemoryUsageViewModel vm;

        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            // Only create the control if it is appropriate. Otherwise, return null.
            if (tag.Category != SuperTDBConstants.CAT_Memory)
            {
                // Other categories get null, and the existing view model is left untouched.
                return null;
            }

            if(vm != null)
            {
                // The previous view model is cleaned up before being replaced, so repeated calls
                // leave only the newest one live.
                vm.CleanUp();
            }

            // Pass in the ICCWBridgeManager. 
            ICCWBridgeManager ccwBridgeManager = CCWSingleton.Instance.GetCCWBridgeManager();
            // Retentive memory support follows the controller catalog: only large-model
            // controllers show it.
            bool supportsRetentiveMemory = SuperTDB.Instance.IsLargeModelController(DeviceInfo.Instance.Controller.CatalogID);

            vm = new MemoryUsageViewModel(ccwBridgeManager, supportsRetentiveMemory);

            // Construct the control.
            MemoryControl control = new MemoryControl();

            // The page is 1400 tall when retentive data memory is supported and 1100 otherwise,
            // leaving room for the extra section.
            control.MinHeight = GetMinHeight();
            
            control.DataContext = vm;

            MemoryUI.RetentiveMemoryControl retentiveMemoryControl = new MemoryUI.RetentiveMemoryControl();
            retentiveMemoryControl.DataContext = vm;

            return control;
        }

        private double GetMinHeight()
        {
            return SuperTDB.Instance.IsRetentiveDataMemorySupported ? 1400 : 1100;
           
        }

        public void ResetControl()
        {
            if (vm != null)
            {
                vm.UpdateMemoryUsageObject();
            }
        }

        /// <summary>
        /// This method gets the Motion Memory view model.
        /// Since the lifecycle of a Memory control instance will span
        /// one CCW project session, returning a single instance will suffice.
        /// </summary>
        /// <param name="featurePageCategory">The feature page category.</param>
        /// <returns></returns>
        public CCWViewModelBase GetViewModel(Guid featurePageCategory)
        {
            // Returns null until GetControl has run for the memory category.
            return vm;
        }
    }
}
