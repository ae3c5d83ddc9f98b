namespace TorvaZa.GarriTia.Micro800DeviceDetailsMetadata
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The table of the plug-in module types that the pages know.
    /// </summary>
    public static class UPModuleCatalog
    {
        /// <summary>The vendor id of the controller's own maker.</summary>
        public const ushort DefaultVendorID = 1;

        /// <summary>The name shown for DefaultVendorID.</summary>
        public const string DefaultVendorName = "MileDex";

        private static readonly List<UPModuleType> Types = new List<UPModuleType>
        {
            new UPModuleType(PhysicalModuleID.UP_ANALOG, "2080-TRIMPOT6", 6),
            new UPModuleType(PhysicalModuleID.UP_DC_INPUT, "DCIN-4", 4),
            new UPModuleType(PhysicalModuleID.UP_DC_INPUT_SINK, "DCIN-4-SINK", 4),
            new UPModuleType(PhysicalModuleID.UP_DC_OUTPUT_SRC_4PT, "2080-OF2", 2),
            new UPModuleType(PhysicalModuleID.UP_DC_INPUT_TC_4PT, "2080-TC2", 2),
            new UPModuleType(PhysicalModuleID.UP_DC_INPUT_RTD_4PT, "2080-RTD2", 2),
            new UPModuleType(PhysicalModuleID.MEMBAK_SD, "MEMBAK-SD", 0),
            new UPModuleType(PhysicalModuleID.MEMBAK_RTC, "MEMBAK-RTC", 0),
            new UPModuleType(PhysicalModuleID.MEMBAK_RTC_SD, "MEMBAK-RTC-SD", 0),
            new UPModuleType(PhysicalModuleID.SER_2PORT, "2080-SERIALISOL", 0),
            new UPModuleType(PhysicalModuleID.UP_HSC, "HSC-2", 0),
        };

        /// <summary>The input types of a DC input channel.</summary>
        public static readonly string[] InputTypes = { "24V DC", "12V DC" };

        /// <summary>The input frequencies of a DC input channel.</summary>
        public static readonly string[] Frequencies = { "1 kHz", "10 kHz" };

        /// <summary>The states an input channel starts in.</summary>
        public static readonly string[] InputStates = { "Off", "On" };

        /// <summary>The output types of an output channel.</summary>
        public static readonly string[] OutputTypes = { "0-10V", "0-20mA", "4-20mA" };

        /// <summary>What an output channel does when the controller stops.</summary>
        public static readonly string[] OutputStates = { "Hold Last", "Zero" };

        /// <summary>The thermocouple types.</summary>
        public static readonly string[] TCTypes = { "B", "C", "E", "J", "K", "N", "R", "S", "T" };

        /// <summary>The RTD types.</summary>
        public static readonly string[] RTDTypes = { "Pt100", "Pt1000", "Ni120" };

        /// <summary>The data update rates of a thermocouple or RTD channel.</summary>
        public static readonly string[] DataUpdateRates = { "Normal", "Fast", "Slow" };

        /// <summary>The lowest limit of a trim pot channel.</summary>
        public const int TrimPotLimitMinimum = 0;

        /// <summary>The highest limit of a trim pot channel.</summary>
        public const int TrimPotLimitMaximum = 32767;

        /// <summary>
        /// Every module type the pages know, in table order.
        /// </summary>
        public static IEnumerable<UPModuleType> All
        {
            get { return Types; }
        }

        /// <summary>
        /// The row of a physical id, or null for a module the pages do not know.
        /// </summary>
        public static UPModuleType Find(ushort physicalID)
        {
            return Types.FirstOrDefault(t => (ushort)t.PhysicalID == physicalID);
        }

        /// <summary>
        /// The vendor's name; the id as a number for another vendor.
        /// </summary>
        public static string GetVendorName(ushort vendorID)
        {
            return vendorID == DefaultVendorID ? DefaultVendorName : vendorID.ToString();
        }
    }
}
