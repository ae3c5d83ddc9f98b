namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion
{
    using System;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.MotionHSC;

    /// <summary>
    /// The Limits page of a PTO axis.
    /// </summary>
    public class MotionAxisLimitsConfigViewModel : MotionConfigViewModel
    {
        /// <summary>
        /// Raised after a setting that the paired feedback axis shares changed.
        /// </summary>
        public event EventHandler<PairingInfoChangedEventArgs> PairingInfoChanged;
    }
}
