/*
 * Builds the plug-in root page, ignoring the tag. Each GetControl call makes a new control and
 * view model and binds them. ResetControl refreshes that view model, and GetViewModel returns null
 * until GetControl has run.
 */
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using System;
using System.Windows.Controls;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    class UPRootControlCreator : IFeaturePageCreator
    {
        private UPRootViewModel _upRootViewModel; 
        

        public UPRootControlCreator()
        {

        }

        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            UserControl upRootControl = new UPRootControl();
            // Must be assigned before BindViewModel, which reads this field.
            _upRootViewModel = new UPRootViewModel();
            BindViewModel(upRootControl);
            return upRootControl;
        }

        public void ResetControl()
        {
            if (_upRootViewModel != null)
            {
                _upRootViewModel.UpdateDataObjects();
            }
        }
        
        public CCWViewModelBase GetViewModel(Guid FeaturePageCategory)
        {
            return _upRootViewModel;
        }
        
        private void BindViewModel(UserControl view)
        {
            view.DataContext = _upRootViewModel;
            _upRootViewModel.HookUpViewForCleanUp(view);
        }

    }
}
