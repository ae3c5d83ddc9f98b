namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ExpansionIORoot
{
    using System.Collections.Generic;
    using System.Linq;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The scan cycle chart: how many modules are scanned in each of the next scans. A module with skip
    /// counter n is scanned in scans 0, n+1, 2(n+1), ...
    /// </summary>
    public class ExpansionScanCycleChartViewModel : CCWViewModelBase
    {
        /// <summary>How many scans the chart shows.</summary>
        public const int ScanCount = 16;

        public ExpansionScanCycleChartViewModel()
        {
            Update();
        }

        public string Interval { get; private set; }

        public string InitialSync { get; private set; }

        /// <summary>
        /// Per scan: how many modules are scanned in it.
        /// </summary>
        public IList<double> ModulesScanned { get; private set; }

        /// <summary>
        /// Recomputes the chart from the expansion configuration.
        /// </summary>
        public void Update()
        {
            ExpansionIOConfig config = DeviceInfo.Instance.FindObject<ExpansionIOConfig>(SuperTDBConstants.GUID_ExpansionIOConfig);
            Interval = ExpansionIORootViewModel.ScanIntervalText(config);
            InitialSync = config != null && config.SyncInitial ? "Synchronised" : "Not synchronised";
            ModulesScanned = Enumerable.Range(0, ScanCount)
                .Select(scan => config == null ? 0.0 : config.Modules.Count(m => scan % (m.SkipCounter + 1) == 0))
                .ToList();
            OnPropertyChanged(string.Empty);
        }
    }
}
