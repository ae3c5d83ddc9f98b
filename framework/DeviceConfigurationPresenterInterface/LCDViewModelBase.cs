namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;
    using System.Collections.Generic;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// Base of the LCD module and remote LCD pages: the settings every LCD has (push key, backlight mode and
    /// time, contrast, and the Diagnostic / LCD Variables display buttons). Edits are taken offline only; a
    /// value outside its range is not taken.
    /// </summary>
    public abstract class LCDViewModelBase<T> : ConfigObjectViewModelBase<T> where T : LCDSettingsObject, new()
    {
        private static readonly List<string> BacklightModes = new List<string> { "On", "Off", "Timed" };

        protected LCDViewModelBase()
        {
            DiagnosticCommand = new RelayCommand(() => Edit(c => c.ShowLCDVariables, c => c.ShowLCDVariables = false));
            LCDVariablesCommand = new RelayCommand(() => Edit(c => !c.ShowLCDVariables, c => c.ShowLCDVariables = true));
        }

        public List<string> BacklightModeItems
        {
            get { return BacklightModes; }
        }

        public bool IsOnline
        {
            get { return ConnectedController.Instance.IsOnline; }
        }

        public bool IsEditable
        {
            get { return !IsOnline; }
        }

        public bool EnablePushKey
        {
            get { return Config != null && Config.EnablePushKey; }
            set { Edit(c => c.EnablePushKey != value, c => c.EnablePushKey = value); }
        }

        public string BacklightMode
        {
            get { return Config == null ? BacklightModes[0] : Config.BacklightMode; }
            set { Edit(c => BacklightModes.Contains(value) && c.BacklightMode != value, c => c.BacklightMode = value); }
        }

        /// <summary>
        /// The backlight time in seconds.
        /// </summary>
        public int BacklightTime
        {
            get { return Config == null ? new T().BacklightTime : Config.BacklightTime; }
            set { Edit(c => value >= LCDSettingsObject.BacklightTimeMinimum && value <= LCDSettingsObject.BacklightTimeMaximum && c.BacklightTime != value, c => c.BacklightTime = value); }
        }

        public string BacklightTimeRange
        {
            get { return "(" + LCDSettingsObject.BacklightTimeMinimum + " - " + LCDSettingsObject.BacklightTimeMaximum + " s)"; }
        }

        public int Contrast
        {
            get { return Config == null ? new T().Contrast : Config.Contrast; }
            set { Edit(c => value >= ContrastMinimum && value <= ContrastMaximum && c.Contrast != value, c => c.Contrast = value); }
        }

        public int ContrastMinimum
        {
            get { return LCDSettingsObject.ContrastMinimum; }
        }

        public int ContrastMaximum
        {
            get { return LCDSettingsObject.ContrastMaximum; }
        }

        /// <summary>
        /// True when the display shows the user's LCD variables; false for the diagnostic screen.
        /// </summary>
        public bool ShowLCDVariables
        {
            get { return Config != null && Config.ShowLCDVariables; }
        }

        /// <summary>Makes the display show the diagnostic screen.</summary>
        public RelayCommand DiagnosticCommand { get; private set; }

        /// <summary>Makes the display show the user's LCD variables.</summary>
        public RelayCommand LCDVariablesCommand { get; private set; }

        /// <summary>
        /// Writes a change into the configuration when the page is offline and the value differs from the
        /// configured one (a new default object is compared when the configuration has none yet).
        /// </summary>
        protected void Edit(Func<T, bool> differs, Action<T> write)
        {
            if (!IsOnline && differs(Config ?? new T()))
            {
                Change(write);
            }
        }
    }
}
