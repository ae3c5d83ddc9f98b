namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion
{
    using System;
    using System.ComponentModel;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.MotionHSC;

    /// <summary>
    /// The Motor and Load page of a PTO axis: pulses and travel per motor revolution, which the paired feedback axis
    /// shares.
    /// </summary>
    public class MotionAxisMotorLoadConfigViewModel : MotionConfigViewModel, IDataErrorInfo
    {
        private uint? rejectedSteps;
        private double? rejectedTravel;

        /// <summary>
        /// Raised after a setting that the paired feedback axis shares changed.
        /// </summary>
        public event EventHandler<PairingInfoChangedEventArgs> PairingInfoChanged;

        /// <summary>
        /// The pulses of one motor revolution; it must be above 0. A rejected value stays on the page with its error.
        /// </summary>
        public uint StepsPerRevolution
        {
            get { return rejectedSteps ?? (Axis == null ? 0 : Axis.StepsPerRevolution); }
            set
            {
                if (Axis == null)
                {
                    return;
                }

                rejectedSteps = MotorLoadRules.ValidateSteps(value) == null ? (uint?)null : value;
                if (rejectedSteps == null && value != Axis.StepsPerRevolution)
                {
                    Axis.StepsPerRevolution = value;
                    OnSharedSettingChanged();
                }

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The travel of the load in one motor revolution, in user units; it must be above 0.
        /// </summary>
        public double TravelPerRevolution
        {
            get { return rejectedTravel ?? (Axis == null ? 0 : Axis.TravelPerRevolution); }
            set
            {
                if (Axis == null)
                {
                    return;
                }

                rejectedTravel = MotorLoadRules.ValidateTravel(value) == null ? (double?)null : value;
                if (rejectedTravel == null && value != Axis.TravelPerRevolution)
                {
                    Axis.TravelPerRevolution = value;
                    OnSharedSettingChanged();
                }

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The logical id of the feedback axis paired with this axis, or 0 when it has none.
        /// </summary>
        public ushort LogicalFBAxisId
        {
            get { return Axis == null ? (ushort)0 : MotionConfigPresenter.GetPairedFBAxisId(Axis.LogicalId); }
        }

        public string Error
        {
            get { return this[nameof(StepsPerRevolution)] ?? this[nameof(TravelPerRevolution)]; }
        }

        public string this[string columnName]
        {
            get
            {
                if (columnName == nameof(StepsPerRevolution) && rejectedSteps != null)
                {
                    return MotorLoadRules.ValidateSteps(rejectedSteps.Value);
                }

                if (columnName == nameof(TravelPerRevolution) && rejectedTravel != null)
                {
                    return MotorLoadRules.ValidateTravel(rejectedTravel.Value);
                }

                return null;
            }
        }

        protected override void OnAxisSet()
        {
            rejectedSteps = null;
            rejectedTravel = null;
        }

        private void OnSharedSettingChanged()
        {
            NotifyAxisEdited();
            PairingInfoChanged?.Invoke(this, new PairingInfoChangedEventArgs(Axis.LogicalId));
        }
    }
}
