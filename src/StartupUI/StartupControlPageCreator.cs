using System;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Startup;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.StartupUI
{
    /// <summary>
    /// Startup Feature pages implementation of the feature page creator.
    /// </summary>
    public class StartupControlPageCreator : IFeaturePageCreator
    {
        #region Private Fields
        /// <summary>
        /// Replaced by GetControl and made by GetViewModel when no page was built yet.
        /// </summary>
        private StartupViewModel startupViewModel;
        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public StartupControlPageCreator()
        {
            startupViewModel = null;
        }
        #endregion Constructors

        #region IFeaturePageCreator Interface Implementation
        /// <summary>
        /// Returns the Startup feature pages
        /// </summary>
        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            UserControl startupControl = new StartupControl();
            // Unlike the slot-based creator, this binds for every tag, since the page needs no tag
            // data.
            BindViewModel(startupControl);

            return startupControl;
        }

        /// <summary>
        /// Update data objects on restore defaults
        /// </summary>
        public void ResetControl()
        {
            if (startupViewModel != null)
            {
                startupViewModel.UpdateDataObjects();
            }
        }

        public CCWViewModelBase GetViewModel(Guid FeaturePageCategory)
        {
            // Returns the page's view model, so reset calls keep reaching the bound page.
            if (startupViewModel == null)
            {
                startupViewModel = new StartupViewModel();
                startupViewModel.UpdateDataObjects();
            }
            return startupViewModel;
        }
        #endregion IFeaturePageCreator Interface Implementation

        #region Private Methods
        /// <summary>
        /// binds the corresponding viewmodel to the specified view object
        /// </summary>
        /// <param name="view">view object</param>
        private void BindViewModel(UserControl view)
        {
            startupViewModel = new StartupViewModel();
            // Data is loaded before the DataContext is assigned, so the first binding pass sees
            // real values.
            startupViewModel.UpdateDataObjects();
            view.DataContext = startupViewModel;

            startupViewModel.HookUpViewForCleanUp(view);
        }

        #endregion Private Fields
    }
}
