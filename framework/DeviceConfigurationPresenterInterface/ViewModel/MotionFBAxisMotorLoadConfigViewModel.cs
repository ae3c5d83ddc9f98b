namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    using System.ComponentModel;

    /// <summary>
    /// The Motor and Load page of a feedback axis: encoder pulses and travel per motor revolution.
    /// </summary>
    public class MotionFBAxisMotorLoadConfigViewModel : MotionFBAxisConfigViewModel, IDataErrorInfo
    {
        private uint? rejectedSteps;
        private double? rejectedTravel;

        /// <summary>
        /// The logical id of the PTO axis this axis is paired with; 0 when it is not paired.
        /// </summary>
        public ushort PairedAxisLogicalID
        {
            get { return FBAxis == null ? (ushort)0 : FBAxis.PairedAxisLogicalID; }
        }

        /// <summary>
        /// The encoder pulses of one motor revolution; it must be above 0. A rejected value stays on the page with
        /// its error.
        /// </summary>
        public uint StepsPerRevolution
        {
            get { return rejectedSteps ?? (FBAxis == null ? 0 : FBAxis.StepsPerRevolution); }
            set
            {
                if (FBAxis == null)
                {
                    return;
                }

                rejectedSteps = MotorLoadRules.ValidateSteps(value) == null ? (uint?)null : value;
                if (rejectedSteps == null && value != FBAxis.StepsPerRevolution)
                {
                    FBAxis.StepsPerRevolution = value;
                    NotifyFBAxisEdited();
                }

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The travel of the load in one motor revolution, in user units; it must be above 0.
        /// </summary>
        public double TravelPerRevolution
        {
            get { return rejectedTravel ?? (FBAxis == null ? 0 : FBAxis.TravelPerRevolution); }
            set
            {
                if (FBAxis == null)
                {
                    return;
                }

                rejectedTravel = MotorLoadRules.ValidateTravel(value) == null ? (double?)null : value;
                if (rejectedTravel == null && value != FBAxis.TravelPerRevolution)
                {
                    FBAxis.TravelPerRevolution = value;
                    NotifyFBAxisEdited();
                }

                OnPropertyChanged();
            }
        }

        protected override void OnFBAxisSet()
        {
            rejectedSteps = null;
            rejectedTravel = null;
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
    }
}
