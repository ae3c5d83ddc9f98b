/*
 * Builds the DNP3 mapping page on request: GetControl gathers shared services (variable selector,
 * dialog service, output window, XML accessor, validator) into a context, creates the view model
 * and control, and links them for cleanup. The last created view model is kept so ResetControl can
 * refresh its data and GetViewModel can return it.
 */
using System;
using System.Windows.Controls;
using Microsoft.VisualStudio.Shell;
using RA.CCW.Micro800Validator.Factory;
using RA.CCW.Micro800Validator.Interface.DNP3;
using RA.CCW.Micro800Validator;
using RA.CCW.UI.Framework.DialogServices;
using RA.CCW.UI.Framework.VariableSelectors;
using TorvaZa.GarriTia.CCWSingletons;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;


namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    public class DNP3ObjectMappingPageCreator : IFeaturePageCreator
    {
        /// <summary>
        /// Hold only the most recent pair; each GetControl call replaces them, and before the first
        /// call both are null.
        /// </summary>
        DNP3ObjectMappingViewModel addressMappingViewModel;
        DNP3ObjectMappingControl addressControl;

        #region Implementation of IFeaturePageCreator

        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            // The as-cast yields null if the service provider returns an object of another type.
            var variableSelectorManager = CCWSingleton.Instance.GetCCWBridgeManager().ServiceProvider.GetService(typeof(IWbVariableSelectorManagerEx)) as IWbVariableSelectorManagerEx;

            DNP3ObjectMappingViewModel.ViewModelContext configContext = new DNP3ObjectMappingViewModel.ViewModelContext
            {
                Resource = RA.CCW.CCWShellUtilities.Micro800Utility.GetMicro800Resource(),
                DialogService = (IDialogService)Package.GetGlobalService(typeof(SDialogService)),
                OutputWindowUtility = new OutputWindowUtilityWrapper(),
                VariableSelectorManager = variableSelectorManager,
                MappingXmlAccessor = new DNP3MappingXmlAccessor(),
                Validator = new Micro800ValidatorFactory().GetValidatorById(Micro800FeatureConstants.DNP3MappingFeatureGuid) as IDNP3MappingValidator
            };

            this.addressMappingViewModel = new DNP3ObjectMappingViewModel(configContext);
            this.addressControl = new DNP3ObjectMappingControl(addressMappingViewModel);

            // Links the view model to the control so the view model can clean up with the view.
            this.addressMappingViewModel.HookUpViewForCleanUp(addressControl);
            return this.addressControl;
        }

        #region IFeaturePageCreator

        public void ResetControl()
        {
            // The null-conditional makes a reset before any GetControl call a no-op.
            addressMappingViewModel?.UpdateDataObjects();
        }

        public CCWViewModelBase GetViewModel(Guid featurePageCategory)
        {
            // Returns null until GetControl has been called.
            return addressMappingViewModel;
        }
        #endregion IFeaturePageCreator 

        #endregion Implementation of IFeaturePageCreator
    }
}
