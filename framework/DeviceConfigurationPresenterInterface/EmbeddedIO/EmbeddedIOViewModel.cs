namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EmbeddedIO
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// Base of the embedded I/O pages of the controller families: it finds (or adds) the embedded I/O settings
    /// of the configuration and lets the family's page build its rows from them.
    /// </summary>
    public abstract class EmbeddedIOViewModel : CCWViewModelBase
    {
        /// <summary>The filter times an input pair can have.</summary>
        public static readonly IList<string> FilterTimeItems = new List<string> { "DC 0.5 ms", "DC 1 ms", "DC 2 ms", "DC 4 ms", "DC 8 ms", "DC 16 ms" };

        protected EmbeddedIOViewModel(DeviceInfo deviceInfo, ConnectedController controller)
        {
            DeviceInfo = deviceInfo;
            Controller = controller;
        }

        public bool IsOnline
        {
            get { return Controller != null && Controller.IsOnline; }
        }

        /// <summary>
        /// Edits are allowed offline only.
        /// </summary>
        public bool IsEditable
        {
            get { return !IsOnline; }
        }

        protected DeviceInfo DeviceInfo { get; private set; }

        protected ConnectedController Controller { get; private set; }

        protected EmbeddedIOObject Config { get; private set; }

        /// <summary>
        /// Reads the embedded I/O settings again and rebuilds the rows.
        /// </summary>
        public override void UpdateDataObjects()
        {
            Config = DeviceInfo.FindObject<EmbeddedIOObject>(SuperTDBConstants.GUID_EmbeddedIO);
            if (Config == null)
            {
                Config = CreateConfig();
                DeviceInfo.AddObject(Config);
            }

            LoadRows();
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// The default embedded I/O settings of the family.
        /// </summary>
        protected abstract EmbeddedIOObject CreateConfig();

        /// <summary>
        /// Builds the rows of the page from Config.
        /// </summary>
        protected abstract void LoadRows();

        /// <summary>
        /// Replaces the rows of a list with one row per item of the settings.
        /// </summary>
        protected static void Fill<TRow, TItem>(ObservableCollection<TRow> rows, IEnumerable<TItem> items, Func<TItem, TRow> makeRow)
        {
            rows.Clear();
            foreach (TItem item in items)
            {
                rows.Add(makeRow(item));
            }
        }

        /// <summary>
        /// Marks the embedded I/O settings as edited.
        /// </summary>
        internal void Changed()
        {
            DeviceInfo.EditedConfiguationChanged(Config);
        }
    }
}
