namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ExpansionIORoot
{
    using System.Collections.Generic;
    using System.Linq;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The expansion advanced settings window: the custom scan value and, per module, its skip counter.
    /// </summary>
    public class ExpansionAdvancedSettingsViewModel : CCWViewModelBase
    {
        public ExpansionAdvancedSettingsViewModel()
        {
            Update();
        }

        /// <summary>
        /// The custom scan interval as shown ("Every program scan" when there is none).
        /// </summary>
        public string CustomScanValue { get; private set; }

        /// <summary>
        /// One line per module: "position. catalog number: skip counter".
        /// </summary>
        public IList<string> ModuleSettings { get; private set; }

        /// <summary>
        /// Recomputes the values from the expansion configuration.
        /// </summary>
        public void Update()
        {
            ExpansionIOConfig config = DeviceInfo.Instance.FindObject<ExpansionIOConfig>(SuperTDBConstants.GUID_ExpansionIOConfig);
            CustomScanValue = ExpansionIORootViewModel.ScanIntervalText(config);
            ModuleSettings = config == null
                ? new List<string>()
                : config.Modules.Select((m, i) => (i + 1) + ". " + m.CatalogNumber + ": " + m.SkipCounter).ToList();
            OnPropertyChanged(string.Empty);
        }
    }
}
