/*
 * Builds the expansion I/O root page for the feature page host. Each GetControl call makes a fresh
 * view model, loads its data, binds a new ExpansionRootControl to it and ties the view model's
 * cleanup to that view. The last view model is kept so that ResetControl can reload it and
 * GetViewModel can hand it out.
 */
using System;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ExpansionIORoot;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.ExpansionIOUI
{
    /// <summary>
    /// Creates the root page of the expansion I/O modules.
    /// </summary>
    public class ExpansionIORootControlCreator : IFeaturePageCreator
    {
        private ExpansionIORootViewModel expansionIORootViewModel;

        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            // Each call replaces the stored view model, so later calls to ResetControl and
            // GetViewModel act only on the newest page.
            expansionIORootViewModel = new ExpansionIORootViewModel();
            expansionIORootViewModel.UpdateDataObjects();
            var view = new ExpansionRootControl { DataContext = expansionIORootViewModel };
            expansionIORootViewModel.HookUpViewForCleanUp(view);
            return view;
        }

        public void ResetControl()
        {
            if (expansionIORootViewModel != null)
            {
                expansionIORootViewModel.UpdateDataObjects();
            }
        }

        /// <summary>
        /// Returns null until GetControl has run once; the category argument is not used.
        /// </summary>
        public CCWViewModelBase GetViewModel(Guid featurePageCategory)
        {
            return expansionIORootViewModel;
        }
    }
}
