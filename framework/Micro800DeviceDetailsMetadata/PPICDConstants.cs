namespace TorvaZa.GarriTia.Micro800DeviceDetailsMetadata
{
    /// <summary>
    /// Channel ids of the communication ports and firmware revisions that change what a page offers.
    /// </summary>
    public static class PPICDConstants
    {
        public const ushort COMMSChannelID_INVALID = 0xFFFF;
        public const ushort COMMSChannelID_EMBD_SERIAL_1 = 2;
        public const ushort COMMSChannelID_EMBD_ENET_1 = 4;
        /// <summary>The base of the channel ids of the plug-in slots.</summary>
        public const ushort COMMSChannelID_UNIV_SLOT_MIN = 5;

        /// <summary>The first firmware major revision whose remote LCD page has the larger layout.</summary>
        public const int R8_MAJORVERSION = 8;

        /// <summary>The first firmware major revision that keeps a fault log.</summary>
        public const int R11_MAJORVERSION = 11;

        /// <summary>The most variables the Modbus server map may hold.</summary>
        public const int MBMappingMaximumCount = 255;

        /// <summary>The lowest physical id of a plug-in module.</summary>
        public const ushort UP_PHYSICAL_ID_MIN = 0x80;

        /// <summary>The highest physical id of a plug-in module.</summary>
        public const ushort UP_PHYSICAL_ID_MAX = 0xBF;

        /// <summary>
        /// Whether a physical module id is that of a plug-in module (known or not).
        /// </summary>
        public static bool IsUPModule(ushort physicalID)
        {
            return physicalID >= UP_PHYSICAL_ID_MIN && physicalID <= UP_PHYSICAL_ID_MAX;
        }
    }
}
