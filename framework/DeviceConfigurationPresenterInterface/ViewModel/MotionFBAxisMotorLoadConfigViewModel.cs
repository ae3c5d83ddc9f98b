namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    /// <summary>
    /// The Motor and Load page of a feedback axis: position unit, encoder pulses and travel per motor revolution,
    /// shared with the paired PTO axis.
    /// </summary>
    public class MotionFBAxisMotorLoadConfigViewModel : MotionFBAxisConfigViewModel
    {
    }
}
