namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion
{
    using RA.CCW.Micro800.Motion;

    /// <summary>
    /// The Limits page of a PTO axis: how it stops at a hard limit, the hard limit switches on the fixed inputs of
    /// its PTO channel, and the soft limits (shared with the paired feedback axis).
    /// </summary>
    public class MotionAxisLimitsConfigViewModel : MotionConfigViewModel
    {
        public HardStop HardStop
        {
            get { return Axis == null ? HardStop.None : Axis.HardStop; }
            set { Write(value, HardStop, null, v => Axis.HardStop = v); }
        }

        public bool LowerHardLimitEnabled
        {
            get { return Axis != null && Axis.LowerHardLimitEnabled; }
            set { Write(value, LowerHardLimitEnabled, null, v => Axis.LowerHardLimitEnabled = v); }
        }

        public ActiveLevel LowerHardLimitActiveLevel
        {
            get { return Axis == null ? ActiveLevel.High : Axis.LowerHardLimitActiveLevel; }
            set { Write(value, LowerHardLimitActiveLevel, null, v => Axis.LowerHardLimitActiveLevel = v); }
        }

        public string LowerHardLimitInput
        {
            get { return FixedInputName(1); }
        }

        public bool UpperHardLimitEnabled
        {
            get { return Axis != null && Axis.UpperHardLimitEnabled; }
            set { Write(value, UpperHardLimitEnabled, null, v => Axis.UpperHardLimitEnabled = v); }
        }

        public ActiveLevel UpperHardLimitActiveLevel
        {
            get { return Axis == null ? ActiveLevel.High : Axis.UpperHardLimitActiveLevel; }
            set { Write(value, UpperHardLimitActiveLevel, null, v => Axis.UpperHardLimitActiveLevel = v); }
        }

        public string UpperHardLimitInput
        {
            get { return FixedInputName(2); }
        }
    }
}
