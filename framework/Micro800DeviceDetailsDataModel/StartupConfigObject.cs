namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// What the controller does when it powers up: the mode it goes to and whether a fault is overridden.
    /// </summary>
    [Serializable]
    public class StartupConfigObject : CIPObject
    {
        public StartupConfigObject()
            : base(SuperTDBConstants.GUID_StartupConfig, 1)
        {
        }

        /// <summary>
        /// Mode behaviour: the controller goes to run mode at power up.
        /// </summary>
        public bool PowerUpInRunMode { get; set; }

        /// <summary>
        /// Fault override: a major fault found at power up is cleared.
        /// </summary>
        public bool FaultOverride { get; set; }
    }
}
