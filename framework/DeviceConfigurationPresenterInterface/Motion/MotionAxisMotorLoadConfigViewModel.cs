namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion
{
    using RA.CCW.Micro800.Motion;

    /// <summary>
    /// The Motor and Load page of a PTO axis: the position unit, pulses and travel per motor revolution (shared with
    /// the paired feedback axis), and the direction settings.
    /// </summary>
    public class MotionAxisMotorLoadConfigViewModel : MotionConfigViewModel
    {
        public DirectionMode DirectionMode
        {
            get { return Axis == null ? DirectionMode.Both : Axis.DirectionMode; }
            set { Write(value, DirectionMode, value == DirectionMode.None ? "Choose the directions the axis may move in." : null, v => Axis.DirectionMode = v); }
        }

        public DirectionPolarity DirectionPolarity
        {
            get { return Axis == null ? DirectionPolarity.Positive : Axis.DirectionPolarity; }
            set { Write(value, DirectionPolarity, null, v => Axis.DirectionPolarity = v); }
        }

        /// <summary>
        /// The logical id of the feedback axis paired with this axis, or 0 when it has none.
        /// </summary>
        public ushort LogicalFBAxisId
        {
            get { return Axis == null ? (ushort)0 : MotionConfigPresenter.GetPairedFBAxisId(Axis.LogicalId); }
        }
    }
}
