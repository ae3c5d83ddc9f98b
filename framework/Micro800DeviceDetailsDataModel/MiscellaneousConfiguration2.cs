namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// Controller-wide settings of the second miscellaneous configuration object (instance 0xFFFF).
    /// </summary>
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
    }
}
