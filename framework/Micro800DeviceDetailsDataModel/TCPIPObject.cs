namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The TCP/IP interface settings of the Ethernet port.
    /// </summary>
    [Serializable]
    public class TCPIPObject : CIPObject
    {
        public TCPIPObject(ushort instance)
            : base(SuperTDBConstants.GUID_TCPIP, instance)
        {
        }

        /// <summary>
        /// How the port gets its address: DHCP or the settable (static) address below.
        /// </summary>
        public eStartupConfig StartupConfig { get; set; } = eStartupConfig.Dhcp;

        public string IPAddress { get; set; } = "0.0.0.0";

        public string SubnetMask { get; set; } = "0.0.0.0";

        public string GatewayAddress { get; set; } = "0.0.0.0";

        /// <summary>
        /// Address conflict detection.
        /// </summary>
        public bool IsACDEnabled { get; set; } = true;

        /// <summary>
        /// EtherNet/IP encapsulation inactivity timeout in seconds; 0 = disabled.
        /// </summary>
        public ushort InactivityTimeout { get; set; } = 120;

        /// <summary>
        /// Where the address comes from at startup: the configured (settable) address or a DHCP server.
        /// </summary>
        public enum eStartupConfig
        {
            Settable = 0,
            Dhcp = 2
        }
    }
}
