namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// Controller-wide settings of the second miscellaneous configuration object (instance 0xFFFF).
    /// </summary>
    [Serializable]
    public class MiscellaneousConfiguration2 : CIPObject
    {
        public MiscellaneousConfiguration2()
            : base(SuperTDBConstants.GUID_MiscellaneousConfig2, 0xFFFF)
        {
        }

        /// <summary>
        /// True when DNP3 runs over the Ethernet port.
        /// </summary>
        public bool IsDnp3OverEthernet { get; set; }

        /// <summary>
        /// The bytes reserved for the temporary variables of the program.
        /// </summary>
        public uint TempVarReservedBytes { get; set; } = 1024;

        /// <summary>
        /// The memory kept free for run mode changes.
        /// </summary>
        public RA.CCW.RunModeDownload.RMCReserveSpaceSize RmcReserveSpaceSize { get; set; }
    }
}
