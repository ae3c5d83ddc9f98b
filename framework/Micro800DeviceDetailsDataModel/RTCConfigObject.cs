namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The settings of the controller's real-time clock.
    /// </summary>
    [Serializable]
    public class RTCConfigObject : CIPObject
    {
        public RTCConfigObject()
            : base(SuperTDBConstants.GUID_RTCConfig, 1)
        {
        }

        /// <summary>
        /// Whether the clock may be set while the controller is in run mode.
        /// </summary>
        public bool AllowClockChangeInRunMode { get; set; }

        /// <summary>
        /// Whether the clock runs free, without being synchronised to a time source.
        /// </summary>
        public bool FreeRunningClock { get; set; }
    }
}
