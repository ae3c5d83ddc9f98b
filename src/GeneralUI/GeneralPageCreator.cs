/*
 * Builds the General feature page and supplies its view model. GetControl creates a new
 * GeneralPageControl and binds it to a freshly created view model that replaces the stored one.
 * GetViewModel creates a model only when none is stored yet, and ResetControl refreshes whichever
 * model is currently held.
 */
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.General;
using System;
using System.Windows.Controls;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.GeneralUI
{
    public class GeneralPageCreator : IFeaturePageCreator
    {
        /// <summary>
        /// Stays null until GetViewModel or GetControl runs; GetControl replaces it on every call.
        /// </summary>
        private GeneralViewModel generalViewModel;

        #region Constructor
        public GeneralPageCreator()
        {
            this.generalViewModel = null;
        }
        #endregion

        #region IFeaturePageCreator required methods

        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            UserControl userControl = new GeneralPageControl();

            BindViewModel(userControl);

            return userControl;
        }

        /// <summary>
        /// This page offers no diagnostic view, so every guid gives null.
        /// </summary>
        public UserControl GetDiagnosticControl(Guid guid)
        {
            return null;
        }

        /// <summary>
        /// Does nothing if neither GetViewModel nor GetControl has been called yet.
        /// </summary>
        public void ResetControl()
        {
            // Refresh the view model data
            if (null != this.generalViewModel)
            {
                this.generalViewModel.UpdateDataObjects();
            }
        }

        /// <summary>
        /// The category argument is ignored. A model returned here before GetControl is later
        /// replaced, so callers holding it will not see the page's bound model.
        /// </summary>
        public CCWViewModelBase GetViewModel(Guid FeaturePageCategory)
        {
            if (null == this.generalViewModel)
            {
                // Create a General view model with a ControllerPresenter instance
                this.generalViewModel = new GeneralViewModel(ControllerPresenter.Instance);
            }

            return this.generalViewModel;
        }

        #endregion

        #region Data binding methods

        private void BindViewModel(UserControl view)
        {
            //Create a brand new instance of view model so that data read are fresh
            this.generalViewModel = new GeneralViewModel(ControllerPresenter.Instance);
            // The data is loaded before the model becomes the DataContext, so bindings start with
            // current values.
            this.generalViewModel.UpdateDataObjects();
            //Assigning view's dataContext to view model
            view.DataContext = this.generalViewModel;
            // The view is registered with the model so the model can clean up when the view is
            // done.
            this.generalViewModel.HookUpViewForCleanUp(view);
        }
        #endregion
    }
}
