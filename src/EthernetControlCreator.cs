/*
 * Builds the Ethernet page and a new view model on each GetControl call and keeps that view model
 * for ResetControl and GetViewModel. Each view model is loaded with UpdateDataObjects, given to
 * the page both as DataContext and through SetDataContextProperty, and hooked to the page for
 * clean-up.
 */
using System;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Creates the Ethernet page: the full page for a controller, the simplified one for the simulator.
    /// </summary>
    public class EthernetControlCreator : IFeaturePageCreator
    {
        private EthernetControl ethernetControl;

        private CCWViewModelBase viewModel;

        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            // Disposing the previous page tells its view model that the page is no longer shown.
            if (ethernetControl != null)
            {
                ethernetControl.Dispose();
                ethernetControl = null;
            }

            // Only the full page is kept in ethernetControl and disposed on the next call; the
            // simulator page is returned without being stored.
            if (SuperTDB.Instance.IsSimulator)
            {
                var simulatorViewModel = new SimulatorEthernetControlViewModel();
                simulatorViewModel.UpdateDataObjects();
                var simulatorControl = new SimulatorEthernetControl { DataContext = simulatorViewModel };
                simulatorControl.SetDataContextProperty(simulatorViewModel);
                simulatorViewModel.HookUpViewForCleanUp(simulatorControl);
                viewModel = simulatorViewModel;
                return simulatorControl;
            }

            var ethernetViewModel = new EthernetControlViewModel();
            ethernetViewModel.UpdateDataObjects();
            ethernetControl = new EthernetControl { DataContext = ethernetViewModel };
            ethernetControl.SetDataContextProperty(ethernetViewModel);
            ethernetViewModel.HookUpViewForCleanUp(ethernetControl);
            viewModel = ethernetViewModel;
            return ethernetControl;
        }

        public void ResetControl()
        {
            if (viewModel != null)
            {
                // Reloads the data of the page built last; before any GetControl call there is
                // nothing to reload.
                viewModel.UpdateDataObjects();
            }
        }

        public CCWViewModelBase GetViewModel(Guid featurePageCategory)
        {
            // The category is not consulted: the view model of the last page is returned, or null
            // before GetControl.
            return viewModel;
        }
    }
}
