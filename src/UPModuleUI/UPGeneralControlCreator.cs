using System;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.UPGeneral;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.UPModuleUI
{
    /// <summary>
    /// Virtual Module General UI level implementation of the feature page creator.
    /// </summary>
    internal class UPGeneralControlCreator : IFeaturePageCreator
    {
        #region Private Fields
        /// <summary>
        /// Holds the view model of the last page built. It stays null until a tag of the
        /// slot-bearing type is handled.
        /// </summary>
        UPGeneralViewModel upGeneralViewModel;
        #endregion Private Fields

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public UPGeneralControlCreator()
        {
            upGeneralViewModel = null;
        }
        #endregion Constructors

        #region IFeaturePageCreator Interface Implementation
        /// <summary>
        /// Create a new control every time because we are not caching the pages.
        /// </summary>
        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            UserControl upGeneralControl = new UPGeneralControl();

            // Only a slot-bearing tag gets a view model. Any other tag yields a page with no
            // DataContext, and the previous view model is kept.
            DeviceInfoTreeTagUP upGeneralTag = tag as DeviceInfoTreeTagUP;
            if (upGeneralTag != null)
            {
                // Cleared first so that, if binding throws, no stale view model from an earlier
                // page is handed to ResetControl or GetViewModel.
                upGeneralViewModel = null;
                BindViewModel(upGeneralControl, upGeneralTag.Slot);
            }
            return upGeneralControl;
        }

        /// <summary>
        /// Update data objects on restore defaults
        /// </summary>
        public void ResetControl()
        {
            if (upGeneralViewModel != null)
            {
                upGeneralViewModel.UpdateDataObjects();
            }
        }

        /// <summary>
        /// The category is ignored. Before any slot tag has been handled this returns null.
        /// </summary>
        public CCWViewModelBase GetViewModel(Guid FeaturePageCategory)
        {
            return upGeneralViewModel;
        }
        #endregion IFeaturePageCreator Interface Implementation

        #region Private Methods
        /// <summary>
        /// binds the corresponding viewmodel to the specified view object
        /// </summary>
        /// <param name="view">view object</param>
        /// <param name="slot">slot number</param>
        private void BindViewModel(UserControl view, int slot)
        {
            upGeneralViewModel = new UPGeneralViewModel(slot);
            // Data objects are filled before the DataContext is set, so the bindings read loaded
            // values on first attach.
            upGeneralViewModel.UpdateDataObjects();
            view.DataContext = upGeneralViewModel;

            // Each page gets its own view model, because pages are rebuilt on every request rather
            // than cached.
            upGeneralViewModel.HookUpViewForCleanUp(view);
        }

        #endregion Private Fields
    }
}
