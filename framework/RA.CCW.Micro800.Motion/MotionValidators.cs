namespace RA.CCW.Micro800.Motion
{
    /// <summary>
    /// The rules that the motion pages check their values against; they follow the motion metadata of the current project.
    /// </summary>
    public static class MotionValidators
    {
        /// <summary>
        /// The motion metadata the rules use; null until a motion page has been opened.
        /// </summary>
        public static MotionTDB MotionTDB { get; private set; }

        /// <summary>
        /// Points the rules at the motion metadata of the current project.
        /// </summary>
        public static void SetMotionTDB(MotionTDB motionTDB)
        {
            MotionTDB = motionTDB;
        }

        /// <summary>
        /// The fastest velocity of an axis in user units per second: the highest pulse rate turned into revolutions
        /// and then into travel.
        /// </summary>
        public static double MaxAxisVelocity(uint stepsPerRevolution, double travelPerRevolution)
        {
            return MotionTDB == null || stepsPerRevolution == 0 ? double.MaxValue : MotionTDB.MaxPulseFrequency * travelPerRevolution / stepsPerRevolution;
        }

        /// <summary>
        /// The error of a value that must lie in [min, max] (above min when minExclusive), or null when it does.
        /// </summary>
        public static string CheckRange(string what, double value, double min, double max, bool minExclusive)
        {
            bool ok = !double.IsNaN(value) && (minExclusive ? value > min : value >= min) && value <= max;
            return ok ? null : string.Format(System.Globalization.CultureInfo.CurrentCulture, "The {0} must be {1} {2} and at most {3}.", what, minExclusive ? "above" : "at least", min, max);
        }
    }
}
