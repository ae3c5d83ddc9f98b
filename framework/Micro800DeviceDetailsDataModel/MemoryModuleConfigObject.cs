namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// How the controller uses its memory module (the SD card): when it loads the project from it and what the
    /// module's copy of the project includes.
    /// </summary>
    [Serializable]
    public class MemoryModuleConfigObject : CIPObject
    {
        public MemoryModuleConfigObject()
            : base(SuperTDBConstants.GUID_MemoryModuleConfig, 1)
        {
        }

        /// <summary>
        /// When the controller loads the project from the memory module.
        /// </summary>
        public enum eLoadMode
        {
            Never = 0,
            OnError = 1,
            Always = 2
        }

        public eLoadMode LoadMode { get; set; }

        /// <summary>
        /// Whether the Ethernet settings of the module's project are loaded too.
        /// </summary>
        public bool LoadEthernetSettings { get; set; }

        /// <summary>
        /// Whether a backup includes the current values of the variables.
        /// </summary>
        public bool IncludeLogicalValues { get; set; }

        /// <summary>
        /// Whether a backup is encrypted.
        /// </summary>
        public bool Encryption { get; set; }
    }
}
