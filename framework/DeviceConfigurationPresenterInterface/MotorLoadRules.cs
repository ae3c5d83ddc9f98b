namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    /// <summary>
    /// The rules of the motor and load settings of an axis.
    /// </summary>
    internal static class MotorLoadRules
    {
        /// <summary>
        /// The error of a pulses-per-revolution value, or null when it is valid.
        /// </summary>
        public static string ValidateSteps(uint steps)
        {
            return steps > 0 ? null : "The pulses per revolution must be above 0.";
        }

        /// <summary>
        /// The error of a travel-per-revolution value, or null when it is valid.
        /// </summary>
        public static string ValidateTravel(double travel)
        {
            return travel > 0 && !double.IsInfinity(travel) ? null : "The travel per revolution must be a number above 0.";
        }
    }
}
