namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ExpansionIORoot
{
    using System;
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

        public ObservableCollection<ExpansionModuleViewModel> Modules { get; private set; }

        /// <summary>
        /// The custom scan interval in milliseconds; 0 = every program scan.
        /// </summary>
        public int CustomScanInterval
        {
            get { return config == null ? 0 : config.CustomScanInterval; }
            set { Write(value >= 0 && config != null && value != config.CustomScanInterval, () => config.CustomScanInterval = value); }
        }

        public bool SlowPriority
        {
            get { return config != null && config.SlowPriority; }
            set { Write(config != null && value != config.SlowPriority, () => config.SlowPriority = value); }
        }

        public bool SyncInitial
        {
            get { return config != null && config.SyncInitial; }
            set { Write(config != null && value != config.SyncInitial, () => config.SyncInitial = value); }
        }

        /// <summary>
        /// Reads the expansion configuration again (adding an empty one if the project has none).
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
        }

        public override void CleanUp()
        {
            if (config != null)
            {
                config.ConfigurationChanged -= Config_ConfigurationChanged;
            }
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
