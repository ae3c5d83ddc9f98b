namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    /// <summary>
    /// The Limits page of a feedback axis: its soft limits, shared with the paired PTO axis.
    /// </summary>
    public class MotionFBAxisLimitsConfigViewModel : MotionFBAxisConfigViewModel
    {
    }
}
