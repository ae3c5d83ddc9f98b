using System;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.USBPort;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.USBPortUI
{
    /// <summary>
    /// Feature page creator for the USB port page.
    /// </summary>
    public class USBPortPageCreator : IFeaturePageCreator
    {
        /// <summary>
        /// ViewModel using which UI gets populated
        /// </summary>
        private USBPortViewModel usbPortViewModel;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public USBPortPageCreator()
        {
            // Stays null until GetControl is called, which is why ResetControl checks it.
            usbPortViewModel = null;
        }

        /// <summary>
        /// Used by the presenter to retrieve a control to display.
        /// </summary>
        /// <param name="tag">device configuration tree tag</param>
        /// <returns>a new control containing all the widgets on this page.</returns>
        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            // Every call builds a new control and a new view model; only the latest view model is
            // kept.
            UserControl toReturn = new USBPageControl();
            //Bind the viewmodel with the base page
            BindViewModel(toReturn);
            return toReturn;
        }

        /// <summary>
        /// Function to Reset the Viewed feature page control
        /// </summary>
        public void ResetControl()
        {
            //Reset the values of the control data model objects with current
            //connected device connclass file USBPort info data
            if (usbPortViewModel != null)
            {
                // Refreshes only the view model from the most recent GetControl; earlier pages are
                // not reset.
                usbPortViewModel.UpdateDataObjects();
            }
        }

        /// <summary>
        /// Implementation of Get Viewmodel on the interface. Added for 
        /// Help icon implementation.
        /// Always returns null for this page.
        /// </summary>
        /// <param name="FeaturePageCategory"></param>
        /// <returns></returns>
        public CCWViewModelBase GetViewModel(Guid FeaturePageCategory)
        {
            // This page has no view model for the help icon, whatever the category.
            return null;
        }

        /// <summary>
        /// Binds UI page to it's corresponding view model.
        /// </summary>
        /// <param name="view"></param>
        private void BindViewModel(UserControl view)
        {
            usbPortViewModel = new USBPortViewModel();
            // Data is loaded before it becomes the DataContext, so bindings read filled values on
            // their first pass.
            usbPortViewModel.UpdateDataObjects();
            view.DataContext = usbPortViewModel;

            //Hook the clean up event of the viewmodel to flush out all the Eventhandler's to avoid memory leaks
            usbPortViewModel.HookUpViewForCleanUp(view);
        }

    } // end of USBPortPageCreator
}
