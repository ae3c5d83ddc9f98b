namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The link settings of one Ethernet port; the instance is the port number.
    /// </summary>
    [Serializable]
    public class EthernetLinkObject : CIPObject
    {
        public EthernetLinkObject(ushort port)
            : base(SuperTDBConstants.GUID_EthernetLink, port)
        {
        }

        public eAdminState AdminState { get; set; } = eAdminState.Enabled;

        public bool AutoNegotiate { get; set; } = true;

        /// <summary>
        /// Forced speed in Mbps (10 or 100), used when auto-negotiation is off.
        /// </summary>
        public int Speed { get; set; } = 100;

        /// <summary>
        /// Forced duplex, used when auto-negotiation is off.
        /// </summary>
        public bool FullDuplex { get; set; } = true;

        /// <summary>
        /// Whether the port is switched on.
        /// </summary>
        public enum eAdminState
        {
            Enabled = 1,
            Disabled = 2
        }
    }
}
