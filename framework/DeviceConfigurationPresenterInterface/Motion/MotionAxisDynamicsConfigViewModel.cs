namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion
{
    /// <summary>
    /// The Dynamics page of a PTO axis.
    /// </summary>
    public class MotionAxisDynamicsConfigViewModel : MotionConfigViewModel
    {
    }
}
