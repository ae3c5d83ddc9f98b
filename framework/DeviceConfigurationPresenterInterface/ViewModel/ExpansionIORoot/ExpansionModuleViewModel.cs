namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ExpansionIORoot
{
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// One row of the expansion module list: position (from 1), catalog number and skip counter.
    /// </summary>
    public class ExpansionModuleViewModel : CCWViewModelBase
    {
        private readonly ExpansionIOConfig config;
        private readonly int index;

        public ExpansionModuleViewModel(ExpansionIOConfig config, int index)
        {
            this.config = config;
            this.index = index;
        }

        public int Position
        {
            get { return index + 1; }
        }

        public string CatalogNumber
        {
            get { return config.Modules[index].CatalogNumber; }
        }

        /// <summary>
        /// How many scans are skipped between two scans of the module; a negative value is not taken.
        /// </summary>
        public int SkipCounter
        {
            get
            {
                return config.Modules[index].SkipCounter;
            }

            set
            {
                if (ConnectedController.Instance.IsOnline || value < 0 || value == config.Modules[index].SkipCounter)
                {
                    return;
                }

                config.Modules[index].SkipCounter = value;
                config.NotifyChanged();
            }
        }

        public void Refresh()
        {
            OnPropertyChanged(string.Empty);
        }
    }
}
