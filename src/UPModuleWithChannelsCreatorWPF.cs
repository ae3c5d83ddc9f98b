/*
 * Builds the channel configuration page for a plug-in module. The module's physical ID picks one
 * of five WPF views, and a new view model built from slot and ID is bound to it. That view model
 * is kept so ResetControl can refresh it and GetViewModel can return it. Tags that are not plug-in
 * tags, and IDs with no view, get null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    public class UPModuleWithChannelsCreatorWPF : IFeaturePageCreator
    {
        /// <summary>
        /// Null until a matching module is shown; a later call that returns null does not clear it,
        /// so ResetControl and GetViewModel still act on the previous page's view model.
        /// </summary>
        private UPModuleWithChannelsViewModel _viewModel;

        public UPModuleWithChannelsCreatorWPF()
        {
            _viewModel = null;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "RS-50671 - Review and Adjust Complexity value if necessary")]
        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            UserControl upModuleControl = null;
            DeviceInfoTreeTagUP tagUp = tag as DeviceInfoTreeTagUP;

            if (tagUp != null)
            {

                // Sinking and plain DC input modules share one view; each other listed ID has its
                // own.
                if (tagUp.PhysicalID == (int)PhysicalModuleID.UP_DC_INPUT_SINK || tagUp.PhysicalID == (int)PhysicalModuleID.UP_DC_INPUT)
                {
                    upModuleControl = new IFModuleWithChannels();
                }
                else if (tagUp.PhysicalID == (int)PhysicalModuleID.UP_DC_OUTPUT_SRC_4PT)
                {
                    upModuleControl = new OFModuleWithChannels();
                }
                else if(tagUp.PhysicalID == (int)PhysicalModuleID.UP_DC_INPUT_TC_4PT)
                {
                    upModuleControl = new TCModuleWithChannels();
                }
                else if (tagUp.PhysicalID == (int)PhysicalModuleID.UP_DC_INPUT_RTD_4PT)
                {
                    upModuleControl = new RTDModuleWithChannels();
                }
		        else if (tagUp.PhysicalID == (int)PhysicalModuleID.UP_ANALOG)
                {
                    upModuleControl = new TrimPotWithChannels();
                }

                // Only a matched ID creates a view model; for an unmatched ID the stored view
                // model is left unchanged.
                if (upModuleControl != null)
                {
                    _viewModel = new UPModuleWithChannelsViewModel(tagUp.Slot,tagUp.PhysicalID);
                    upModuleControl.DataContext = _viewModel;
                    // Registered after DataContext is set, so the view model holds the view it
                    // serves.
                    _viewModel.HookUpViewForCleanUp(upModuleControl);
                }
            }
            return upModuleControl;
        }

        /// <summary>
        /// This function pulls data directly from the model. 
        /// </summary>
        public void ResetControl()
        {
            if (_viewModel != null)
            {
                // Refreshes the existing view model's data from the model without building a new
                // control.
                _viewModel.UpdateDataObjects();
            }
        }

        public CCWViewModelBase GetViewModel(Guid FeaturePageCategory)
        {
            return _viewModel;
        }
    }
}
