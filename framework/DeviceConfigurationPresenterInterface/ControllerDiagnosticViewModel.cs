namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;
    using System.Collections.Generic;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.General;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.LCDModule;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.RTC;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SDCard;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Startup;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The controller page of the diagnose window: the identity of the controller and the startup and memory
    /// module settings of the project, gathered from the view models of the feature pages.
    /// </summary>
    public class ControllerDiagnosticViewModel : CCWViewModelBase, IDiagnosticPageViewModel
    {
        private readonly SDCardViewModel memoryCardViewModel;
        private readonly StartupViewModel startupViewModel;
        private readonly GeneralViewModel generalViewModel;
        private readonly RealTimeClockViewModel rtcViewModel;
        private readonly LCDModuleViewModel lcdModuleViewModel;
        private bool eventsInitialized;

        /// <param name="lcdModuleViewModel">the display module's view model; null except on the Micro810</param>
        public ControllerDiagnosticViewModel(SDCardViewModel memoryCardViewModel, StartupViewModel startupViewModel, GeneralViewModel generalViewModel, RealTimeClockViewModel rtcViewModel, LCDModuleViewModel lcdModuleViewModel)
        {
            this.memoryCardViewModel = memoryCardViewModel;
            this.startupViewModel = startupViewModel;
            this.generalViewModel = generalViewModel;
            this.rtcViewModel = rtcViewModel;
            this.lcdModuleViewModel = lcdModuleViewModel;
            OnlineModules = new List<string>();
            Refresh();
        }

        public string CatalogID
        {
            get { return generalViewModel == null ? string.Empty : generalViewModel.CatalogID; }
        }

        public string FirmwareRevision
        {
            get { return generalViewModel == null ? string.Empty : generalViewModel.FirmwareRevision; }
        }

        public bool PowerUpInRunMode
        {
            get { return startupViewModel != null && startupViewModel.PowerUpInRunMode; }
        }

        public bool FaultOverride
        {
            get { return startupViewModel != null && startupViewModel.FaultOverride; }
        }

        /// <summary>
        /// When the controller loads the project from the memory module, as text.
        /// </summary>
        public string LoadFrom
        {
            get { return memoryCardViewModel == null ? string.Empty : memoryCardViewModel.LoadModeItems[memoryCardViewModel.LoadModeIndex]; }
        }

        public bool LoadEthernetSettings
        {
            get { return memoryCardViewModel != null && memoryCardViewModel.LoadEthernetSettings; }
        }

        public bool IncludeLogicalValues
        {
            get { return memoryCardViewModel != null && memoryCardViewModel.IncludeLogicalValues; }
        }

        /// <summary>
        /// The controller clock as last read; DateTime.MinValue without an RTC view model.
        /// </summary>
        public DateTime ControllerDateTime
        {
            get { return rtcViewModel == null ? DateTime.MinValue : rtcViewModel.ControllerDateTime; }
        }

        public bool IsOnline
        {
            get { return ConnectedController.Instance.IsOnline; }
        }

        /// <summary>
        /// The modules whose values can be compared: the controller, and its memory module (and on the Micro810 the
        /// display module that holds it).
        /// </summary>
        public List<string> OnlineModules { get; private set; }

        /// <summary>
        /// Refreshes the page whenever a page changes the configuration.
        /// </summary>
        public void InitializeEvents()
        {
            if (!eventsInitialized)
            {
                DeviceInfo.Instance.EditedConfigurationChanged += OnConfigurationChanged;
                DeviceInfo.Instance.ConfigurationRefreshed += OnConfigurationChanged;
                eventsInitialized = true;
            }
        }

        public void SetOnlineModuleList()
        {
            OnlineModules = new List<string> { "Controller" };
            if (memoryCardViewModel != null)
            {
                OnlineModules.Add("Memory Module");
            }

            if (lcdModuleViewModel != null)
            {
                OnlineModules.Add("LCD Module");
            }

            OnPropertyChanged(nameof(OnlineModules));
        }

        public void Refresh()
        {
            if (startupViewModel != null)
            {
                startupViewModel.UpdateDataObjects();
            }

            if (memoryCardViewModel != null)
            {
                memoryCardViewModel.UpdateDataObjects();
            }

            if (rtcViewModel != null)
            {
                rtcViewModel.UpdateDataObjects();
            }

            OnPropertyChanged(string.Empty);
        }

        public override void CleanUp()
        {
            if (eventsInitialized)
            {
                DeviceInfo.Instance.EditedConfigurationChanged -= OnConfigurationChanged;
                DeviceInfo.Instance.ConfigurationRefreshed -= OnConfigurationChanged;
                eventsInitialized = false;
            }
        }

        private void OnConfigurationChanged(object sender, EventArgs e)
        {
            Refresh();
        }
    }
}
