namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion
{
    using System;
    using RA.CCW.Micro800.Motion;

    /// <summary>
    /// The Dynamics page of a PTO axis: the normal operation profile and the emergency stop profile. Velocities are
    /// also shown in motor revolutions per minute.
    /// </summary>
    public class MotionAxisDynamicsConfigViewModel : MotionConfigViewModel
    {
        public Array EStopTypes
        {
            get { return Enum.GetValues(typeof(EStopType)); }
        }

        /// <summary>
        /// The velocity the axis starts and stops at; from 0 up to the maximum velocity.
        /// </summary>
        public double StartStopVelocity
        {
            get { return Shown(Axis == null ? 0 : Axis.StartStopVelocity); }
            set { Write(value, StartStopVelocity, Range("start/stop velocity", value, Axis.MaxVelocity, true), v => Axis.StartStopVelocity = v); OnPropertyChanged(nameof(StartStopRpm)); }
        }

        /// <summary>
        /// The maximum velocity; above 0 and at most what the fastest pulse train gives.
        /// </summary>
        public double MaxVelocity
        {
            get { return Shown(Axis == null ? 0 : Axis.MaxVelocity); }
            set { Write(value, MaxVelocity, Range("maximum velocity", value, MaxAxisVelocity), v => Axis.MaxVelocity = v); OnPropertyChanged(nameof(MaxVelocityRpm)); }
        }

        public double MaxAcceleration
        {
            get { return Shown(Axis == null ? 0 : Axis.MaxAcceleration); }
            set { Write(value, MaxAcceleration, Range("maximum acceleration", value, double.MaxValue), v => Axis.MaxAcceleration = v); }
        }

        public double MaxDeceleration
        {
            get { return Shown(Axis == null ? 0 : Axis.MaxDeceleration); }
            set { Write(value, MaxDeceleration, Range("maximum deceleration", value, double.MaxValue), v => Axis.MaxDeceleration = v); }
        }

        public double MaxJerk
        {
            get { return Shown(Axis == null ? 0 : Axis.MaxJerk); }
            set { Write(value, MaxJerk, Range("maximum jerk", value, double.MaxValue), v => Axis.MaxJerk = v); }
        }

        public EStopType EStopType
        {
            get { return Axis == null ? EStopType.DecelerationStop : Axis.EStopType; }
            set { Write(value, EStopType, null, v => Axis.EStopType = v); OnPropertyChanged(nameof(IsDecelerationStop)); OnPropertyChanged(nameof(IsImmediateStop)); }
        }

        /// <summary>
        /// Whether the emergency stop follows a deceleration profile (its settings are shown) or stops at once.
        /// </summary>
        public bool IsDecelerationStop
        {
            get { return EStopType == EStopType.DecelerationStop; }
        }

        public bool IsImmediateStop
        {
            get { return !IsDecelerationStop; }
        }

        /// <summary>
        /// The velocity at which the emergency stop ends; from 0 up to the maximum velocity.
        /// </summary>
        public double EStopVelocity
        {
            get { return Shown(Axis == null ? 0 : Axis.EStopVelocity); }
            set { Write(value, EStopVelocity, Range("emergency stop velocity", value, Axis.MaxVelocity, true), v => Axis.EStopVelocity = v); OnPropertyChanged(nameof(EStopVelocityRpm)); }
        }

        public double EStopDeceleration
        {
            get { return Shown(Axis == null ? 0 : Axis.EStopDeceleration); }
            set { Write(value, EStopDeceleration, Range("emergency stop deceleration", value, double.MaxValue), v => Axis.EStopDeceleration = v); }
        }

        public double EStopJerk
        {
            get { return Shown(Axis == null ? 0 : Axis.EStopJerk); }
            set { Write(value, EStopJerk, Range("emergency stop jerk", value, double.MaxValue), v => Axis.EStopJerk = v); }
        }

        public double StartStopRpm
        {
            get { return Rpm(Axis == null ? 0 : Axis.StartStopVelocity); }
        }

        public double MaxVelocityRpm
        {
            get { return Rpm(Axis == null ? 0 : Axis.MaxVelocity); }
        }

        public double EStopVelocityRpm
        {
            get { return Rpm(Axis == null ? 0 : Axis.EStopVelocity); }
        }

        private double Rpm(double velocity)
        {
            return Axis == null ? 0 : Math.Round(velocity * 60 / Axis.TravelPerRevolution, 3);
        }
    }
}
