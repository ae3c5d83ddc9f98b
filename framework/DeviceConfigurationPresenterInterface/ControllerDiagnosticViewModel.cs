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
    /// The controller page of the diagnose window: the identity of the connected controller, and the startup and
    /// memory module settings of the project beside those of the project in the controller and on its memory card.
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

        /// <summary>
        /// The catalog of the connected controller; that of the project offline.
        /// </summary>
        public string CatalogID
        {
            get { return IsOnline ? Online.CatalogID : generalViewModel?.CatalogID; }
        }

        public string FirmwareRevision
        {
            get { return IsOnline ? Online.FirmwareRevision : generalViewModel?.FirmwareRevision; }
        }

        public string Series
        {
            get { return IsOnline ? Online.Series : string.Empty; }
        }

        public string SerialNumber
        {
            get { return IsOnline ? Online.SerialNumber : string.Empty; }
        }

        public string BootCode
        {
            get { return IsOnline ? Online.BootRevision : string.Empty; }
        }

        public DiagnosticComparison ModeBehavior { get; private set; }

        public DiagnosticComparison FaultOverride { get; private set; }

        public DiagnosticComparison LoadFrom { get; private set; }

        public DiagnosticComparison LoadEthernetSettings { get; private set; }

        public DiagnosticComparison IncludeLogicalValues { get; private set; }

        public DiagnosticComparison ProjectCatalogID { get; private set; }

        public DiagnosticComparison ProjectVersion { get; private set; }

        /// <summary>
        /// The controller clock as last read; DateTime.MinValue without an RTC view model.
        /// </summary>
        public DateTime ControllerDateTime
        {
            get { return rtcViewModel == null ? DateTime.MinValue : rtcViewModel.ControllerDateTime; }
        }

        public bool IsOnline
        {
            get { return Online.IsOnline; }
        }

        /// <summary>
        /// True when the connected controller has no memory card.
        /// </summary>
        public bool IsMemoryCardMissing
        {
            get { return IsOnline && !Online.IsMemoryCardPresent; }
        }

        /// <summary>
        /// True when the memory card of the connected controller holds no project.
        /// </summary>
        public bool IsMemoryModuleProjectMissing
        {
            get { return IsOnline && Online.IsMemoryCardPresent && Online.MemoryCardProject == null; }
        }

        /// <summary>
        /// Whether the project on the memory card can run on the connected controller; empty when there is none.
        /// </summary>
        public string CompatibilityText
        {
            get
            {
                ProjectImage module = MemoryModuleProject;
                if (module == null)
                {
                    return string.Empty;
                }

                return module.CatalogID == Online.CatalogID
                    ? "The memory module project is compatible with the controller."
                    : "The memory module project is for " + module.CatalogID + " and is not compatible with the controller.";
            }
        }

        /// <summary>
        /// Whether the passwords of the project on the memory card and of that in the controller match; empty unless
        /// both are there.
        /// </summary>
        public string PasswordText
        {
            get
            {
                ProjectImage module = MemoryModuleProject;
                ProjectImage controller = ControllerProject;
                if (module == null || controller == null)
                {
                    return string.Empty;
                }

                return (module.Password ?? string.Empty) == (controller.Password ?? string.Empty)
                    ? "The passwords of the memory module and the controller match."
                    : "The password of the memory module project differs from that of the controller.";
            }
        }

        /// <summary>
        /// The modules whose values can be compared: the controller, and its memory module (and on the Micro810 the
        /// display module that holds it).
        /// </summary>
        public List<string> OnlineModules { get; private set; }

        private static ConnectedController Online
        {
            get { return ConnectedController.Instance; }
        }

        private ProjectImage ControllerProject
        {
            get { return IsOnline ? Online.Project : null; }
        }

        private ProjectImage MemoryModuleProject
        {
            get { return IsOnline && Online.IsMemoryCardPresent ? Online.MemoryCardProject : null; }
        }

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
            startupViewModel?.UpdateDataObjects();
            memoryCardViewModel?.UpdateDataObjects();
            rtcViewModel?.UpdateDataObjects();
            string[] loadModes = { "Never", "On Error", "Always" };
            ModeBehavior = Compare(startupViewModel != null && startupViewModel.PowerUpInRunMode, p => p.PowerUpInRunMode, "Run", "Program");
            FaultOverride = Compare(startupViewModel != null && startupViewModel.FaultOverride, p => p.FaultOverride, "Enabled", "Disabled");
            LoadFrom = Compare(
                memoryCardViewModel == null ? null : loadModes[memoryCardViewModel.LoadModeIndex],
                p => loadModes[Math.Max(0, Math.Min(2, p.LoadMode))]);
            LoadEthernetSettings = Compare(memoryCardViewModel != null && memoryCardViewModel.LoadEthernetSettings, p => p.LoadEthernetSettings, "Yes", "No");
            IncludeLogicalValues = Compare(memoryCardViewModel != null && memoryCardViewModel.IncludeLogicalValues, p => p.IncludeLogicalValues, "Yes", "No");
            ProjectCatalogID = Compare(generalViewModel?.CatalogID, p => p.CatalogID);
            ProjectVersion = Compare(generalViewModel?.FirmwareRevision, p => p.ProjectVersion);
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

        private DiagnosticComparison Compare(bool project, Func<ProjectImage, bool> online, string yes, string no)
        {
            return Compare(project ? yes : no, p => online(p) ? yes : no);
        }

        private DiagnosticComparison Compare(string project, Func<ProjectImage, string> online)
        {
            return new DiagnosticComparison(
                project,
                ControllerProject == null ? null : online(ControllerProject),
                MemoryModuleProject == null ? null : online(MemoryModuleProject));
        }

        private void OnConfigurationChanged(object sender, EventArgs e)
        {
            Refresh();
        }
    }

    /// <summary>
    /// One setting of the project beside the same setting of the project in the controller and on its memory card
    /// (null where there is none).
    /// </summary>
    public class DiagnosticComparison
    {
        public DiagnosticComparison(string project, string controller, string memoryModule)
        {
            Project = project;
            Controller = controller;
            MemoryModule = memoryModule;
        }

        public string Project { get; private set; }

        public string Controller { get; private set; }

        public string MemoryModule { get; private set; }

        /// <summary>
        /// True when the controller or the memory card holds another value than the project.
        /// </summary>
        public bool HasWarning
        {
            get { return (Controller != null && Controller != Project) || (MemoryModule != null && MemoryModule != Project); }
        }
    }
}
