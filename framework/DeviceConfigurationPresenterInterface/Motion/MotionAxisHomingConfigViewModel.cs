namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion
{
    using RA.CCW.Micro800.Motion;

    /// <summary>
    /// The Homing page of a PTO axis: direction and profile of the home search, the home offset, and the home switch
    /// (a fixed input of the PTO channel) and home marker inputs.
    /// </summary>
    public class MotionAxisHomingConfigViewModel : MotionConfigViewModel
    {
        /// <summary>
        /// The embedded input channels that the home marker can use.
        /// </summary>
        public ushort[] InputChannels { get; private set; }

        public HomeDirectionMode HomingDirection
        {
            get { return Axis == null ? HomeDirectionMode.Positive : Axis.HomingDirection; }
            set { Write(value, HomingDirection, null, v => Axis.HomingDirection = v); }
        }

        /// <summary>
        /// The home search velocity; above 0 and at most the maximum velocity.
        /// </summary>
        public double HomingVelocity
        {
            get { return Shown(Axis == null ? 0 : Axis.HomingVelocity); }
            set { Write(value, HomingVelocity, Range("homing velocity", value, Axis.MaxVelocity), v => Axis.HomingVelocity = v); }
        }

        public double HomingAcceleration
        {
            get { return Shown(Axis == null ? 0 : Axis.HomingAcceleration); }
            set { Write(value, HomingAcceleration, Range("homing acceleration", value, double.MaxValue), v => Axis.HomingAcceleration = v); }
        }

        public double HomingDeceleration
        {
            get { return Shown(Axis == null ? 0 : Axis.HomingDeceleration); }
            set { Write(value, HomingDeceleration, Range("homing deceleration", value, double.MaxValue), v => Axis.HomingDeceleration = v); }
        }

        public double HomingJerk
        {
            get { return Shown(Axis == null ? 0 : Axis.HomingJerk); }
            set { Write(value, HomingJerk, Range("homing jerk", value, double.MaxValue), v => Axis.HomingJerk = v); }
        }

        /// <summary>
        /// The velocity of the last approach to home; above 0 and at most the homing velocity.
        /// </summary>
        public double CreepVelocity
        {
            get { return Shown(Axis == null ? 0 : Axis.CreepVelocity); }
            set { Write(value, CreepVelocity, Range("creep velocity", value, Axis.HomingVelocity), v => Axis.CreepVelocity = v); }
        }

        public double HomeOffset
        {
            get { return Shown(Axis == null ? 0 : Axis.HomeOffset); }
            set { Write(value, HomeOffset, null, v => Axis.HomeOffset = v); }
        }

        public bool HomeSwitchEnabled
        {
            get { return Axis != null && Axis.HomeSwitchEnabled; }
            set { Write(value, HomeSwitchEnabled, null, v => Axis.HomeSwitchEnabled = v); }
        }

        public string HomeSwitchInput
        {
            get { return FixedInputName(0); }
        }

        public ActiveLevel HomeSwitchActiveLevel
        {
            get { return Axis == null ? ActiveLevel.High : Axis.HomeSwitchActiveLevel; }
            set { Write(value, HomeSwitchActiveLevel, null, v => Axis.HomeSwitchActiveLevel = v); }
        }

        public bool HomeMarkerEnabled
        {
            get { return Axis != null && Axis.HomeMarkerEnabled; }
            set { Write(value, HomeMarkerEnabled, null, v => Axis.HomeMarkerEnabled = v); }
        }

        public ushort HomeMarkerInput
        {
            get { return Axis == null ? (ushort)0 : Axis.HomeMarkerInput; }
            set { Write(value, HomeMarkerInput, null, v => Axis.HomeMarkerInput = v); }
        }

        public ActiveLevel HomeMarkerActiveLevel
        {
            get { return Axis == null ? ActiveLevel.High : Axis.HomeMarkerActiveLevel; }
            set { Write(value, HomeMarkerActiveLevel, null, v => Axis.HomeMarkerActiveLevel = v); }
        }

        public void SetInputChannel(ushort[] inputChannels)
        {
            InputChannels = inputChannels;
            OnPropertyChanged(nameof(InputChannels));
        }
    }
}
