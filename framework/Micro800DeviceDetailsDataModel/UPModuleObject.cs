namespace TorvaZa.GarriTia.Micro800DeviceDetailsDataModel
{
    using System;
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The plug-in module configured in one slot (0-based; the instance is the slot): its identity and the
    /// settings of its channels.
    /// </summary>
    [Serializable]
    public class UPModuleObject : CIPObject
    {
        private readonly List<UPModuleChannel> channels = new List<UPModuleChannel>();

        public UPModuleObject(ushort slot, ushort physicalID)
            : base(SuperTDBConstants.GUID_UPModule, slot)
        {
            PhysicalID = physicalID;
            VendorID = UPModuleCatalog.DefaultVendorID;
            Revision = 1u << 16;
            UPModuleType type = UPModuleCatalog.Find(physicalID);
            int count = type == null ? 0 : type.ChannelCount;
            for (int i = 0; i < count; i++)
            {
                channels.Add(new UPModuleChannel(i));
            }
        }

        public ushort Slot
        {
            get { return Instance; }
        }

        public ushort PhysicalID { get; private set; }

        public ushort VendorID { get; set; }

        /// <summary>
        /// The revision: the major revision in the high 16 bits, the minor in the low 16 bits.
        /// </summary>
        public uint Revision { get; set; }

        /// <summary>
        /// The revision as "major.minor".
        /// </summary>
        public string RevisionString
        {
            get { return (Revision >> 16) + "." + (Revision & 0xFFFF); }
        }

        /// <summary>
        /// The catalog number; empty for a module type the pages do not know.
        /// </summary>
        public string CatalogNumber
        {
            get
            {
                UPModuleType type = UPModuleCatalog.Find(PhysicalID);
                return type == null ? string.Empty : type.CatalogNumber;
            }
        }

        public string VendorName
        {
            get { return UPModuleCatalog.GetVendorName(VendorID); }
        }

        public IList<UPModuleChannel> Channels
        {
            get { return channels; }
        }

        /// <summary>
        /// How an HSC module is used: by a feedback axis (HighSpeedCounter) or by the HSC instructions.
        /// </summary>
        public eMotionHscMode HscMode { get; set; } = eMotionHscMode.Instruction;

        /// <summary>
        /// The settings of the HSC instruction counters 0 and 1 of an HSC module.
        /// </summary>
        public HscCounterSettings[] HscCounters { get; } = { new HscCounterSettings(), new HscCounterSettings() };

        /// <summary>
        /// The module configured in a slot of the open project, or null.
        /// </summary>
        public static UPModuleObject FindInSlot(int slot)
        {
            return DeviceInfo.Instance.FindObject<UPModuleObject>(m => m.Slot == slot);
        }
    }
}
