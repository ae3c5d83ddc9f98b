namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ExpansionIORoot
{
    using System.Collections.Generic;
    using System.Linq;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The scan cycle chart: for each module, in which of the next scans it is scanned. A module with skip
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
        /// Per module (in bus order), per scan: whether the module is scanned.
        /// </summary>
        public IList<IList<bool>> ScanTable { get; private set; }

        /// <summary>
        /// Recomputes the chart from the expansion configuration.
        /// </summary>
        public void Update()
        {
            ExpansionIOConfig config = DeviceInfo.Instance.FindObject<ExpansionIOConfig>(SuperTDBConstants.GUID_ExpansionIOConfig);
            Interval = config == null || config.CustomScanInterval == 0 ? "Every program scan" : config.CustomScanInterval + " ms";
            InitialSync = config != null && config.SyncInitial ? "Synchronised" : "Not synchronised";
            ScanTable = config == null
                ? new List<IList<bool>>()
                : config.Modules.Select(m => (IList<bool>)Enumerable.Range(0, ScanCount).Select(scan => scan % (m.SkipCounter + 1) == 0).ToList()).ToList();
            OnPropertyChanged(string.Empty);
        }
    }
}
