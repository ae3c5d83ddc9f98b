namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion
{
    /// <summary>
    /// The Homing page of a PTO axis.
    /// </summary>
    public class MotionAxisHomingConfigViewModel : MotionConfigViewModel
    {
        /// <summary>
        /// The embedded input channels that the home switch and the home marker can use.
        /// </summary>
        public ushort[] InputChannels { get; private set; }

        public void SetInputChannel(ushort[] inputChannels)
        {
            InputChannels = inputChannels;
            OnPropertyChanged(nameof(InputChannels));
        }
    }
}
