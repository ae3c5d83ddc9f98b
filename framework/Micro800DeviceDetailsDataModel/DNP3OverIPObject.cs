namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;

    /// <summary>
    /// The DNP3 slave settings of the Ethernet port (DNP3 over IP).
    /// </summary>
    [Serializable]
    public class DNP3OverIPObject : CIPObject
    {
        /// <summary>
        /// Class of the DNP3-over-IP object in the configuration.
        /// </summary>
        public static readonly Guid ClassId = new Guid("3c1d7f60-8a2e-4b9d-a5f4-0e6b2d9c7a31");

        public const int MasterCount = 5;

        public DNP3OverIPObject()
            : base(ClassId, 1)
        {
            MasterNodes = new ushort[MasterCount];
            MasterIPAddresses = new string[MasterCount];
            for (int i = 0; i < MasterCount; i++)
            {
                MasterIPAddresses[i] = "0.0.0.0";
            }
        }

        public ushort SlaveNodeAddress { get; set; } = 4;

        public bool IsMasterAddressValidation { get; set; }

        public bool IsSelfAddressEnabled { get; set; }

        /// <summary>
        /// Node addresses of the masters that may talk to the slave.
        /// </summary>
        public ushort[] MasterNodes { get; private set; }

        public bool IsMasterIPAccessControl { get; set; }

        /// <summary>
        /// IP addresses of the masters that may connect when access control is on.
        /// </summary>
        public string[] MasterIPAddresses { get; private set; }

        /// <summary>
        /// End point type: "TCP Listening", "TCP Dual" or "UDP Only".
        /// </summary>
        public string EndPointType { get; set; } = "TCP Listening";

        public ushort LocalUDPPort { get; set; } = 20000;

        public ushort LocalTCPPort { get; set; } = 20000;

        /// <summary>
        /// Keep-alive interval in seconds.
        /// </summary>
        public ushort KeepAliveInterval { get; set; } = 10;

        public ushort MasterTCPPort { get; set; } = 20000;

        public ushort UnsolicitedMasterUDPPort { get; set; } = 20000;

        public ushort InitialUnsolicitedMasterUDPPort { get; set; } = 20000;
    }
}
