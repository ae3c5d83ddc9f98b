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

        /// <summary>The first firmware major revision that keeps a fault log.</summary>
        public const int R11_MAJORVERSION = 11;
    }
}
