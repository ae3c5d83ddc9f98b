// Stand-in for the live status of one motion axis that the controller reports: kept as plain values.
namespace RA.CCW.Micro800Controller
{
    /// <summary>
    /// The live status of one axis of the controller; positions in user units, velocities in user units per second.
    /// </summary>
    public class AxisStatus
    {
        public string State { get; set; }

        /// <summary>
        /// The text of the axis's current error; empty when it has none.
        /// </summary>
        public string ErrorDescription { get; set; }

        public bool Homed { get; set; }

        /// <summary>
        /// How the axis moves (for example "Stopped", "Forward", "Backward").
        /// </summary>
        public string Movement { get; set; }

        public double CommandPosition { get; set; }

        public double ActualPosition { get; set; }

        public double TargetPosition { get; set; }

        public double CommandVelocity { get; set; }

        public double ActualVelocity { get; set; }

        public double TargetVelocity { get; set; }
    }
}
