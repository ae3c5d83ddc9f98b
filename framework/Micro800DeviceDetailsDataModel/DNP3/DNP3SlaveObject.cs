namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3
{
    using System;
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The DNP3 slave settings of the controller (instance 0xFFFF): application layer, secure authentication and its
    /// keys, critical function codes and security statistics.
    /// </summary>
    [Serializable]
    public class DNP3SlaveObject : CIPObject
    {
        private static readonly string[] StatisticNames =
        {
            "Unexpected Messages",
            "Authorization Failures",
            "Authentication Failures",
            "Reply Timeouts",
            "Rekeys Due to Authentication Failure",
            "Total Messages Sent",
            "Total Messages Received",
            "Critical Messages Sent",
            "Critical Messages Received",
            "Discarded Messages",
            "Error Messages Sent",
            "Error Messages Received",
            "Successful Authentications",
            "Session Key Changes",
            "Failed Session Key Changes",
            "Update Key Changes",
            "Failed Update Key Changes",
            "Rekeys Due to Restarts",
        };

        public DNP3SlaveObject()
            : base(SuperTDBConstants.GUID_DNP3Slave, 0xFFFF)
        {
            ApplicationLayer = new DNP3ApplicationLayerObject();
            CriticalFunctionCodes = new HashSet<byte>();
            StatisticThresholds = new List<DNP3StatisticThreshold>();
            for (int i = 0; i < StatisticNames.Length; i++)
            {
                StatisticThresholds.Add(new DNP3StatisticThreshold { Index = i, Name = StatisticNames[i], Threshold = 5 });
            }

            UpdateKey = string.Empty;
            CAKey = string.Empty;
            SecureStatisticsClass = 3;
        }

        public DNP3ApplicationLayerObject ApplicationLayer { get; private set; }

        public bool SecureAuthenticationEnabled { get; set; }

        /// <summary>
        /// The update key, as hexadecimal digits.
        /// </summary>
        public string UpdateKey { get; set; }

        /// <summary>
        /// The public key of the certification authority, as hexadecimal digits.
        /// </summary>
        public string CAKey { get; set; }

        /// <summary>
        /// The function codes that need authentication.
        /// </summary>
        public HashSet<byte> CriticalFunctionCodes { get; private set; }

        public bool SecureStatisticsEnabled { get; set; }

        /// <summary>
        /// The event class (1 to 3) of the security statistics events.
        /// </summary>
        public byte SecureStatisticsClass { get; set; }

        public List<DNP3StatisticThreshold> StatisticThresholds { get; private set; }
    }
}
