namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The page of one HSC instruction counter of the HSC plug-in module in a slot: its settings in the module's
    /// configuration. A rejected value stays on the page with its error and is not written.
    /// </summary>
    public abstract class HscInstructionCounterViewModelBase : CCWViewModelBase, IDataErrorInfo
    {
        private readonly int counter;
        private readonly Dictionary<string, string> errors = new Dictionary<string, string>();

        protected HscInstructionCounterViewModelBase(int slot, int counter)
        {
            Slot = slot;
            this.counter = counter;
        }

        public string[] CounterTypes
        {
            get { return new[] { "Linear", "Ring" }; }
        }

        public string[] Directions
        {
            get { return new[] { "Up", "Down" }; }
        }

        public string[] UserUnits
        {
            get { return new[] { "Pulse", "mm", "inch", "degree", "rev" }; }
        }

        public string[] YesNo
        {
            get { return new[] { "No", "Yes" }; }
        }

        public string[] Functions
        {
            get { return new[] { "Count", "Rate measurement" }; }
        }

        /// <summary>
        /// The 1-based slot of the module.
        /// </summary>
        public int Slot { get; private set; }

        /// <summary>
        /// The counting modes of the counter.
        /// </summary>
        public abstract string[] Modes { get; }

        public int Mode
        {
            get { return Settings == null ? 0 : Settings.Mode; }
            set { Set(value, null, s => s.Mode = value); }
        }

        public int CounterType
        {
            get { return Settings == null ? 0 : Settings.CounterType; }
            set { Set(value, null, s => s.CounterType = value); }
        }

        public int Direction
        {
            get { return Settings == null ? 0 : Settings.Direction; }
            set { Set(value, null, s => s.Direction = value); }
        }

        public string UserUnit
        {
            get { return Settings == null ? string.Empty : Settings.UserUnit; }
            set { Set(value, string.IsNullOrWhiteSpace(value) ? "The user unit cannot be empty." : null, s => s.UserUnit = value); }
        }

        /// <summary>
        /// The pulses that make one user unit; above 0.
        /// </summary>
        public double PulsesPerUserUnit
        {
            get { return Settings == null ? 0 : Settings.PulsesPerUserUnit; }
            set { Set(value, value > 0 ? null : "The pulses per user unit must be above 0.", s => s.PulsesPerUserUnit = value, nameof(PerPulse)); }
        }

        /// <summary>
        /// The user units of one pulse: the inverse of PulsesPerUserUnit; above 0.
        /// </summary>
        public double PerPulse
        {
            get { return Settings == null || Settings.PulsesPerUserUnit == 0 ? 0 : 1 / Settings.PulsesPerUserUnit; }
            set { Set(value, value > 0 ? null : "The user units per pulse must be above 0.", s => s.PulsesPerUserUnit = 1 / value, nameof(PulsesPerUserUnit)); }
        }

        /// <summary>
        /// The rate measurement period in milliseconds, from 1 to 10000.
        /// </summary>
        public uint CyclicPeriod
        {
            get { return Settings == null ? 0 : Settings.CyclicPeriod; }
            set { Set(value, value >= 1 && value <= 10000 ? null : "The cyclic period must be from 1 to 10000 ms.", s => s.CyclicPeriod = value); }
        }

        /// <summary>
        /// 1 when the Z input is inverted, else 0 (an index into YesNo).
        /// </summary>
        public int InvertZ
        {
            get { return Settings != null && Settings.InvertZ ? 1 : 0; }
            set { Set(value, null, s => s.InvertZ = value == 1); }
        }

        public int Function
        {
            get { return Settings == null ? 0 : Settings.Function; }
            set { Set(value, null, s => s.Function = value); }
        }

        public string Error
        {
            get { return string.Join(" ", errors.Values); }
        }

        public string this[string columnName]
        {
            get
            {
                string error;
                return errors.TryGetValue(columnName, out error) ? error : null;
            }
        }

        private UPModuleObject Module
        {
            get { return UPModuleObject.FindInSlot(Slot - 1); }
        }

        private HscCounterSettings Settings
        {
            get { return Module == null ? null : Module.HscCounters[counter]; }
        }

        /// <summary>
        /// Reads the settings again after the configuration was replaced (undo/redo).
        /// </summary>
        public override void UpdateDataObjects()
        {
            errors.Clear();
            OnPropertyChanged(string.Empty);
        }

        private void Set<T>(T value, string error, Action<HscCounterSettings> write, string alsoChanged = null, [CallerMemberName] string name = null)
        {
            HscCounterSettings settings = Settings;
            errors.Remove(name);
            if (settings == null)
            {
                return;
            }

            if (error != null)
            {
                errors[name] = error;
            }
            else
            {
                write(settings);
                DeviceInfo.Instance.EditedConfiguationChanged(Module);
                // The related entry now shows the written value, so its error no longer holds.
                errors.Remove(alsoChanged ?? string.Empty);
            }

            OnPropertyChanged(name);
            if (alsoChanged != null)
            {
                OnPropertyChanged(alsoChanged);
            }
        }
    }
}
