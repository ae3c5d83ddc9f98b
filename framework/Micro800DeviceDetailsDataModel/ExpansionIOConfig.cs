namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using System.Collections.Generic;
    using TorvaZa.GarriTia.DeviceConfigurationServiceInterface;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The expansion I/O configuration: the modules on the expansion bus (in bus order) and how they are scanned.
    /// </summary>
    [Serializable]
    public class ExpansionIOConfig : CIPObject
    {
        private readonly List<ExpansionIOModule> modules = new List<ExpansionIOModule>();

        public ExpansionIOConfig()
            : base(SuperTDBConstants.GUID_ExpansionIOConfig, 0)
        {
        }

        /// <summary>
        /// Raised after the configuration changed (see NotifyChanged).
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<NEOConfigChangedEventArgs> ConfigurationChanged;

        public IList<ExpansionIOModule> Modules
        {
            get { return modules; }
        }

        /// <summary>
        /// The custom scan interval in milliseconds; 0 when the modules are scanned every program scan.
        /// </summary>
        public int CustomScanInterval { get; set; }

        /// <summary>
        /// Whether the slow-priority modules are scanned less often than the others.
        /// </summary>
        public bool SlowPriority { get; set; }

        /// <summary>
        /// Whether the first scan of every module is synchronised.
        /// </summary>
        public bool SyncInitial { get; set; }

        /// <summary>
        /// Marks the configuration as edited and tells the listeners.
        /// </summary>
        public void NotifyChanged()
        {
            DeviceInfo.Instance.EditedConfiguationChanged(this);
            ConfigurationChanged?.Invoke(this, new NEOConfigChangedEventArgs());
        }
    }
}
