namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// One row of a plug-in module's channel list. A value set on the row is written into the module's
    /// configuration at once (offline only).
    /// </summary>
    public class UPChannelViewModel : CCWViewModelBase
    {
        private readonly UPModuleObject module;
        private readonly UPModuleChannel channel;

        public UPChannelViewModel(UPModuleObject module, UPModuleChannel channel)
        {
            this.module = module;
            this.channel = channel;
        }

        public int Channel
        {
            get { return channel.Index; }
        }

        public string InputType
        {
            get { return channel.InputType; }
            set { Write(value, UPModuleCatalog.InputTypes, channel.InputType, v => channel.InputType = v); }
        }

        public string Frequency
        {
            get { return channel.Frequency; }
            set { Write(value, UPModuleCatalog.Frequencies, channel.Frequency, v => channel.Frequency = v); }
        }

        public string InputState
        {
            get { return channel.InputState; }
            set { Write(value, UPModuleCatalog.InputStates, channel.InputState, v => channel.InputState = v); }
        }

        public string OutputType
        {
            get { return channel.OutputType; }
            set { Write(value, UPModuleCatalog.OutputTypes, channel.OutputType, v => channel.OutputType = v); }
        }

        public string OutputState
        {
            get { return channel.OutputState; }
            set { Write(value, UPModuleCatalog.OutputStates, channel.OutputState, v => channel.OutputState = v); }
        }

        public string TCType
        {
            get { return channel.TCType; }
            set { Write(value, UPModuleCatalog.TCTypes, channel.TCType, v => channel.TCType = v); }
        }

        public string RTDType
        {
            get { return channel.RTDType; }
            set { Write(value, UPModuleCatalog.RTDTypes, channel.RTDType, v => channel.RTDType = v); }
        }

        public string DataUpdateRate
        {
            get { return channel.DataUpdateRate; }
            set { Write(value, UPModuleCatalog.DataUpdateRates, channel.DataUpdateRate, v => channel.DataUpdateRate = v); }
        }

        /// <summary>
        /// The lower limit of a trim pot; a value outside the trim pot range is not taken.
        /// </summary>
        public int LowerLimit
        {
            get { return channel.LowerLimit; }
            set { WriteLimit(value, channel.LowerLimit, v => channel.LowerLimit = v); }
        }

        /// <summary>
        /// The upper limit of a trim pot; a value outside the trim pot range is not taken.
        /// </summary>
        public int UpperLimit
        {
            get { return channel.UpperLimit; }
            set { WriteLimit(value, channel.UpperLimit, v => channel.UpperLimit = v); }
        }

        /// <summary>
        /// Tells the view that every value may have changed in the configuration.
        /// </summary>
        public void Refresh()
        {
            OnPropertyChanged(string.Empty);
        }

        private void Write(string value, string[] allowed, string current, Action<string> write)
        {
            if (ConnectedController.Instance.IsOnline || value == current || Array.IndexOf(allowed, value) < 0)
            {
                return;
            }

            write(value);
            Changed();
        }

        private void WriteLimit(int value, int current, Action<int> write)
        {
            if (ConnectedController.Instance.IsOnline || value == current
                || value < UPModuleCatalog.TrimPotLimitMinimum || value > UPModuleCatalog.TrimPotLimitMaximum)
            {
                return;
            }

            write(value);
            Changed();
        }

        private void Changed()
        {
            DeviceInfo.Instance.EditedConfiguationChanged(module);
            OnPropertyChanged(string.Empty);
        }
    }
}
