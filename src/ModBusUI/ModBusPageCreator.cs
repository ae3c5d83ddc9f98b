/*
 * Builds the Modbus mapping page. Each GetControl call creates a new view model from the Micro800
 * resource and a control bound to it, registers the control with the view model for cleanup, and
 * keeps both, replacing any earlier pair. ResetControl and GetViewModel act on the most recent
 * view model; before any GetControl, the first does nothing and the second returns null, whatever
 * category is passed.
 */
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ModBus;
using System;
using System.Windows.Controls;
using RA.CCW.CCWShellUtilities;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.ModBusUI
{
    public class ModBusPageCreator : IFeaturePageCreator
    {
        private ModBusMappingViewModel _modBusMappingViewModel;
        private ModBusControl _modBusControl;
        
        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            _modBusMappingViewModel = new ModBusMappingViewModel(Micro800Utility.GetMicro800Resource());
            _modBusControl = new ModBusControl(_modBusMappingViewModel);

            _modBusMappingViewModel.HookUpViewForCleanUp(_modBusControl);

            return _modBusControl;
        }

        public void ResetControl()
        {
            _modBusMappingViewModel?.UpdateDataObjects();
        }

        public CCWViewModelBase GetViewModel(Guid featurePageCategory)
        {
            return _modBusMappingViewModel;
        }
    }


}
