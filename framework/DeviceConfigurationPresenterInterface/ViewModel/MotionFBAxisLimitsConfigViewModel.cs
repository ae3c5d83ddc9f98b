namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    /// <summary>
    /// The Limits page of a feedback axis.
    /// </summary>
    public class MotionFBAxisLimitsConfigViewModel : MotionFBAxisConfigViewModel
    {
        /// <summary>
        /// The logical id of the PTO axis this axis is paired with; 0 when it is not paired.
        /// </summary>
        public ushort PairedAxisLogicalID
        {
            get { return FBAxis == null ? (ushort)0 : FBAxis.PairedAxisLogicalID; }
        }
    }
}
