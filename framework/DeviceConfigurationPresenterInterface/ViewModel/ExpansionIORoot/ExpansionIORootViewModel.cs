namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ExpansionIORoot
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.DeviceConfigurationServiceInterface;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The expansion I/O root page: the scan settings and the list of expansion modules with their skip
    /// counters. It tells the page (SkipCounterDataChanged) whenever the expansion configuration changes, so
    /// the scan cycle chart and the advanced settings window can follow.
    /// </summary>
    public class ExpansionIORootViewModel : CCWViewModelBase
    {
        private static readonly string[] PriorityItems = { "Normal priority", "Slow priority" };

        private ExpansionIOConfig config;

        public ExpansionIORootViewModel()
        {
            Modules = new ObservableCollection<ExpansionModuleViewModel>();
        }

        /// <summary>
        /// Raised when a skip counter or a scan setting changed.
        /// </summary>
        public event EventHandler SkipCounterDataChanged;

        public bool IsOnline
        {
            get { return ConnectedController.Instance.IsOnline; }
        }

        public bool IsEditable
        {
            get { return !IsOnline; }
        }

        public ObservableCollection<ExpansionModuleViewModel> Modules { get; private set; }

        public string CustomScanIntervalText
        {
            get { return ScanIntervalText(config); }
        }

        public IList<string> ScanPriorityItems
        {
            get { return PriorityItems; }
        }

        /// <summary>
        /// "Normal priority" or "Slow priority" (ExpansionIOConfig.SlowPriority).
        /// </summary>
        public string ScanPriority
        {
            get { return PriorityItems[config != null && config.SlowPriority ? 1 : 0]; }
            set { Write(config != null && Array.IndexOf(PriorityItems, value) >= 0 && value != ScanPriority, () => config.SlowPriority = value == PriorityItems[1]); }
        }

        public bool SyncInitial
        {
            get { return config != null && config.SyncInitial; }
            set { Write(config != null && value != config.SyncInitial, () => config.SyncInitial = value); }
        }

        /// <summary>
        /// Reads the expansion configuration again (adding an empty one if the project has none); the chart and
        /// the advanced settings window follow.
        /// </summary>
        public override void UpdateDataObjects()
        {
            ExpansionIOConfig current = DeviceInfo.Instance.FindObject<ExpansionIOConfig>(SuperTDBConstants.GUID_ExpansionIOConfig);
            if (current == null)
            {
                current = new ExpansionIOConfig();
                DeviceInfo.Instance.AddObject(current);
            }

            if (current != config)
            {
                if (config != null)
                {
                    config.ConfigurationChanged -= Config_ConfigurationChanged;
                }

                config = current;
                config.ConfigurationChanged += Config_ConfigurationChanged;
            }

            Modules.Clear();
            for (int i = 0; i < config.Modules.Count; i++)
            {
                Modules.Add(new ExpansionModuleViewModel(config, i));
            }

            OnPropertyChanged(string.Empty);
            SkipCounterDataChanged?.Invoke(this, EventArgs.Empty);
        }

        public override void CleanUp()
        {
            if (config != null)
            {
                config.ConfigurationChanged -= Config_ConfigurationChanged;
            }
        }

        /// <summary>
        /// The custom scan interval as shown ("Every program scan" when there is none).
        /// </summary>
        internal static string ScanIntervalText(ExpansionIOConfig expansionConfig)
        {
            return expansionConfig == null || expansionConfig.CustomScanInterval == 0 ? "Every program scan" : expansionConfig.CustomScanInterval + " ms";
        }

        private void Write(bool differs, Action write)
        {
            if (IsOnline || !differs)
            {
                return;
            }

            write();
            config.NotifyChanged();
        }

        private void Config_ConfigurationChanged(object sender, NEOConfigChangedEventArgs e)
        {
            foreach (ExpansionModuleViewModel module in Modules)
            {
                module.Refresh();
            }

            OnPropertyChanged(string.Empty);
            SkipCounterDataChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
