namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using RA.CCW.Micro800.Motion;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// Base of the view models of the pages of a PTO or feedback axis: it writes checked values to the axis, keeps a
    /// rejected value on the page with its error, and holds the settings both axis kinds share (motor and load, soft
    /// limits).
    /// </summary>
    public abstract class AxisConfigViewModelBase : CCWViewModelBase, IDataErrorInfo
    {
        private readonly Dictionary<string, Tuple<object, string>> rejected = new Dictionary<string, Tuple<object, string>>();

        /// <summary>
        /// The position units offered on the Motor and Load pages; any other text may be typed.
        /// </summary>
        public string[] PositionUnits
        {
            get { return new[] { "mm", "cm", "m", "inch", "degree", "rev" }; }
        }

        /// <summary>
        /// The pulses of one motor revolution; it must be above 0.
        /// </summary>
        public uint StepsPerRevolution
        {
            get { return Shown(AxisData == null ? 0 : AxisData.StepsPerRevolution); }
            set { WriteShared(value, StepsPerRevolution, MotorLoadRules.ValidateSteps(value), v => AxisData.StepsPerRevolution = v); }
        }

        /// <summary>
        /// The travel of the load in one motor revolution, in user units; it must be above 0.
        /// </summary>
        public double TravelPerRevolution
        {
            get { return Shown(AxisData == null ? 0 : AxisData.TravelPerRevolution); }
            set { WriteShared(value, TravelPerRevolution, MotorLoadRules.ValidateTravel(value), v => AxisData.TravelPerRevolution = v); }
        }

        /// <summary>
        /// The user unit of positions; it cannot be empty.
        /// </summary>
        public string PositionUnit
        {
            get { return Shown(AxisData == null ? string.Empty : AxisData.PositionUnit); }
            set { WriteShared(value, PositionUnit, string.IsNullOrWhiteSpace(value) ? "The position unit cannot be empty." : null, v => AxisData.PositionUnit = v); }
        }

        public bool LowerSoftLimitEnabled
        {
            get { return AxisData != null && AxisData.LowerSoftLimitEnabled; }
            set { WriteShared(value, LowerSoftLimitEnabled, null, v => AxisData.LowerSoftLimitEnabled = v); }
        }

        /// <summary>
        /// The lower soft limit; while both soft limits are on it must be below the upper one.
        /// </summary>
        public double LowerSoftLimit
        {
            get { return Shown(AxisData == null ? 0 : AxisData.LowerSoftLimit); }
            set { WriteShared(value, LowerSoftLimit, SoftLimitError(value, true), v => AxisData.LowerSoftLimit = v); }
        }

        public bool UpperSoftLimitEnabled
        {
            get { return AxisData != null && AxisData.UpperSoftLimitEnabled; }
            set { WriteShared(value, UpperSoftLimitEnabled, null, v => AxisData.UpperSoftLimitEnabled = v); }
        }

        /// <summary>
        /// The upper soft limit; while both soft limits are on it must be above the lower one.
        /// </summary>
        public double UpperSoftLimit
        {
            get { return Shown(AxisData == null ? 0 : AxisData.UpperSoftLimit); }
            set { WriteShared(value, UpperSoftLimit, SoftLimitError(value, false), v => AxisData.UpperSoftLimit = v); }
        }

        public string Error
        {
            get { return rejected.Values.Select(r => r.Item2).FirstOrDefault(); }
        }

        /// <summary>
        /// The axis the page shows, or null.
        /// </summary>
        protected abstract MotionAxisBase AxisData { get; }

        public string this[string columnName]
        {
            get
            {
                Tuple<object, string> entry;
                return rejected.TryGetValue(columnName, out entry) ? entry.Item2 : null;
            }
        }

        /// <summary>
        /// The fastest velocity of the axis, from its motor and load settings.
        /// </summary>
        protected double MaxAxisVelocity
        {
            get { return MotionValidators.MaxAxisVelocity(AxisData.StepsPerRevolution, AxisData.TravelPerRevolution); }
        }

        /// <summary>
        /// Marks the configuration that holds the axis as changed.
        /// </summary>
        protected abstract void NotifyEdited();

        /// <summary>
        /// Called after a setting that a paired axis shares was written.
        /// </summary>
        protected virtual void OnSharedSettingChanged()
        {
        }

        /// <summary>
        /// The rejected value of the property when it has one, otherwise the stored value.
        /// </summary>
        protected T Shown<T>(T stored, [CallerMemberName] string name = null)
        {
            Tuple<object, string> entry;
            return rejected.TryGetValue(name, out entry) ? (T)entry.Item1 : stored;
        }

        /// <summary>
        /// Writes the value to the axis unless error is set, in which case the value stays on the page with the error.
        /// True when the configuration changed.
        /// </summary>
        protected bool Write<T>(T value, T shown, string error, Action<T> write, [CallerMemberName] string name = null)
        {
            if (AxisData == null)
            {
                return false;
            }

            bool changed = false;
            if (error != null)
            {
                rejected[name] = Tuple.Create((object)value, error);
            }
            else if (rejected.Remove(name) | !Equals(value, shown))
            {
                write(value);
                NotifyEdited();
                changed = true;
            }

            OnPropertyChanged(name);
            return changed;
        }

        /// <summary>
        /// A check of a velocity, acceleration or jerk: above 0 (at least 0 when zeroAllowed) and at most max.
        /// </summary>
        protected static string Range(string what, double value, double max, bool zeroAllowed = false)
        {
            return MotionValidators.CheckRange(what, value, 0, max, !zeroAllowed);
        }

        /// <summary>
        /// Drops the rejected values (for example when another axis is shown).
        /// </summary>
        protected void ClearRejected()
        {
            rejected.Clear();
        }

        private void WriteShared<T>(T value, T shown, string error, Action<T> write, [CallerMemberName] string name = null)
        {
            if (Write(value, shown, error, write, name))
            {
                OnSharedSettingChanged();
            }
        }

        private string SoftLimitError(double value, bool isLower)
        {
            bool bothOn = AxisData != null && AxisData.LowerSoftLimitEnabled && AxisData.UpperSoftLimitEnabled;
            return bothOn && (isLower ? value >= AxisData.UpperSoftLimit : AxisData.LowerSoftLimit >= value)
                ? "The lower soft limit must be below the upper soft limit." : null;
        }
    }
}
