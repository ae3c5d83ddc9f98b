/*
 * Builds the controller diagnostic page once and hands the same control back until DisposeControl
 * drops it. The page's view model combines five feature-page view models that the shared factory
 * returns by category. Before it is returned, that model is hooked to events and given the online
 * module list. Only one diagnostic view model is kept live: generating a new one cleans up the one
 * made before. The LCD module part is fetched only on Micro810 devices and is null elsewhere.
 */
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.General;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.LCDModule;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.RTC;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SDCard;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Startup;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    internal class ControllerDiagnosticPageCreator : IDiagnosePageCreator
    {
        /// <summary>
        /// Cached page, null until the first CreateControl and again after DisposeControl.
        /// </summary>
        private ControllerDiagnosticPageControl diagnoseControl;

        /// <summary>
        /// Holds the most recent model from GenerateDiagnosticVm so that the next call can clean it
        /// up.
        /// </summary>
        private ControllerDiagnosticViewModel lastDiagnosticVm;

        public UserControl CreateControl()
        {
            if (diagnoseControl == null)
            {
                diagnoseControl = InitDiagnoseControl();
            }
            return diagnoseControl;
        }

        public void DisposeControl()
        {
            // The view model is cleaned up here only on Micro810; on other devices the control is
            // just released.
            if (diagnoseControl != null && SuperTDB.Instance.IsMicro810)
            {
                var vm = diagnoseControl.DataContext as CCWViewModelBase;
                vm?.CleanUp();
            }
            diagnoseControl = null;
        }

        private ControllerDiagnosticPageControl InitDiagnoseControl()
        {
            var diagnosticVm = GenerateDiagnosticVm();
            diagnoseControl = new ControllerDiagnosticPageControl { DataContext = diagnosticVm };
            return diagnoseControl;
        }

        public IDiagnosticPageViewModel GenerateDiagnosticVm()
        {
            var diagnosticVm = new ControllerDiagnosticViewModel(GetMemoryCardViewModel(), GetStartupViewModel(), GetGeneralViewModel(), GetRTCViewModel(), GetLCDModuleViewModel());
            // The model replaced here stops following the configuration; the new one follows it from the first show.
            lastDiagnosticVm?.CleanUp();
            // Events are wired and the online module list is loaded before the model is stored and
            // returned, so the page receives a populated model.
            diagnosticVm.InitializeEvents();
            diagnosticVm.SetOnlineModuleList();
            lastDiagnosticVm = diagnosticVm;
            return diagnosticVm;
        }

        private GeneralViewModel GetGeneralViewModel()
        {
            // This cast, like the ones below, throws if the factory maps the category to a
            // different view-model type.
            return (GeneralViewModel)FeaturePagesUIFactory.Instance.GetViewModel(SuperTDBConstants.CAT_General);
        }

        private SDCardViewModel GetMemoryCardViewModel()
        {
            return (SDCardViewModel)FeaturePagesUIFactory.Instance.GetViewModel(SuperTDBConstants.CAT_SDCard);
        }

        private StartupViewModel GetStartupViewModel()
        {
            return (StartupViewModel)FeaturePagesUIFactory.Instance.GetViewModel(SuperTDBConstants.CAT_Startup);
        }

        private RealTimeClockViewModel GetRTCViewModel()
        {
            return (RealTimeClockViewModel)FeaturePagesUIFactory.Instance.GetViewModel(SuperTDBConstants.CAT_RTC);
        }

        private LCDModuleViewModel GetLCDModuleViewModel()
        {
            if (SuperTDB.Instance.IsMicro810)
            {
                return (LCDModuleViewModel)FeaturePagesUIFactory.Instance.GetViewModel(SuperTDBConstants.CAT_LCDModule);
            }
            // On other devices the diagnostic view model receives null for its LCD module part.
            return null;
        }
    }
}
