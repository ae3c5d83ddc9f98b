/*
 * Builds the DNP3 slave feature page for a tree tag of the matching category by creating one
 * composite view model and setting it and its six child view models as the DataContext of the
 * control and its sub-controls. Each sub-control is then registered with its child view model for
 * cleanup. The view model is kept in a field, so ResetControl and GetViewModel act on the page
 * built by the latest matching GetControl call.
 */
using System;
using System.Windows.Controls;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    public class DNP3SlavePageCreator : IFeaturePageCreator
    {
        #region --Member Variables

        /// <summary>
        /// Null until the first matching GetControl call, and replaced by each later one.
        /// </summary>
        private DNP3SlaveViewModel vm;
       
        #endregion

        #region Public Methods
        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            // Any other category returns null and leaves vm pointing at any earlier page.
            if (tag.Category != SuperTDBConstants.CAT_DNP3_Slave)
            {
                return null;
            }
            vm = new DNP3SlaveViewModel();
            // The nested initializers set DataContext on the sub-controls the control already
            // holds, rather than assigning new sub-controls.
            var control = new DNP3SlaveControl
            {
                DataContext = vm,
                dnp3ApplicationLayerControl = { DataContext = vm.Dnp3ApplicationLayerViewModel },
                dnp3SecureAuthenticationControl = { DataContext = vm.Dnp3SecureAuthenticationViewModel },
                dnp3UpdateKeyConfigurationControl = { DataContext = vm.DNP3UpdateKeyConfigurationViewModel },
                dnp3CriticalFunctionCodeControl = {DataContext = vm.DNP3CriticalFunctionCodeViewModel},
                dnp3CaKeyConfigurationControl = { DataContext = vm.DNP3CAKeyConfigurationViewModel },
                dnp3SecureStatisticsConfigurationControl = { DataContext = vm.DNP3SecureStatisticsConfigurationViewModel }
            };

            // Each child view model is paired with the sub-control bound to it above.
            vm.Dnp3ApplicationLayerViewModel.HookUpViewForCleanUp(control.dnp3ApplicationLayerControl);
            vm.Dnp3SecureAuthenticationViewModel.HookUpViewForCleanUp(control.dnp3SecureAuthenticationControl);
            vm.DNP3UpdateKeyConfigurationViewModel.HookUpViewForCleanUp(control.dnp3UpdateKeyConfigurationControl);
            vm.DNP3CriticalFunctionCodeViewModel.HookUpViewForCleanUp(control.dnp3CriticalFunctionCodeControl);
            vm.DNP3CAKeyConfigurationViewModel.HookUpViewForCleanUp(control.dnp3CaKeyConfigurationControl);
            vm.DNP3SecureStatisticsConfigurationViewModel.HookUpViewForCleanUp(control.dnp3SecureStatisticsConfigurationControl);
            
            return control;
        }
        
        public void ResetControl()
        {
            //When we change device, We will reset the values in Model
            if (vm != null)
            {
                // Nothing is refreshed when no page has been built yet.
                vm.UpdateDataObjects();
            }
        }

        /// <summary>
        /// Gets the view model with the specified featurePageCategory 
        /// </summary>
        /// <param name="featurePageCategory">The category of view model to return </param> 
        /// <returns>the view model of the view </returns>
        public CCWViewModelBase GetViewModel(Guid featurePageCategory)
        {
            // The argument is not consulted, so this returns the same view model for any category,
            // or null before a page exists.
            return vm;
        }

        #endregion
    }
}
