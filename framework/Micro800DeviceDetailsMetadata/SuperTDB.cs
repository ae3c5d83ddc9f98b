/*
 * Answers feature questions about the controller of the open project. Each public property looks
 * up a family row in a fixed table by matching the controller's catalog id, then reads one field
 * of that row. The row is looked up again on every read, so the answers follow whichever
 * controller DeviceInfo currently holds. A missing controller or an unmatched catalog id falls
 * back to an empty row whose flags are all false and whose sizes are all 0.
 */
namespace TorvaZa.GarriTia.Micro800DeviceDetailsMetadata
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The metadata of the controller families: which features the controller of the open project has.
    /// A controller belongs to the family that its catalog id starts with.
    /// </summary>
    public class SuperTDB
    {
        /// <summary>
        /// Rows are matched by catalog-id prefix, and the first match wins, so a new name that is a
        /// prefix of an existing one must come after it. Properties left unset stay 0 or false, so
        /// the Micro810 row reports no embedded file bytes and no optional features.
        /// </summary>
        private static readonly List<ControllerFamily> Families = new List<ControllerFamily>
        {
            new ControllerFamily("Micro810") { NumEII = 0, MemoryBytes = 16384 },
            new ControllerFamily("Micro820") { NumEII = 4, MemoryBytes = 81920, EmbeddedFileBytes = 8192, IsDNP3Supported = true, IsDatalogSupported = true, IsRecipeSupported = true, IsHSCConfigPageSupported = true },
            new ControllerFamily("Micro830") { NumEII = 8, MemoryBytes = 65536, EmbeddedFileBytes = 8192, IsMotionSupported = true, IsHSCConfigPageSupported = true },
            new ControllerFamily("Micro850") { NumEII = 8, MemoryBytes = 98304, EmbeddedFileBytes = 8192, IsMotionSupported = true, IsDNP3Supported = true, IsHSCConfigPageSupported = true },
            new ControllerFamily("Micro870") { NumEII = 8, MemoryBytes = 327680, EmbeddedFileBytes = 8192, RetentiveBytes = 20480, RetentiveBlocks = 32, IsMotionSupported = true, IsDNP3Supported = true, IsHSCConfigPageSupported = true, IsLargeModel = true, IsRetentiveDataMemorySupported = true },
            new ControllerFamily("Micro800Simulator") { NumEII = 8, MemoryBytes = 327680, IsSimulator = true },
        };

        /// <summary>
        /// Static field initializers run in text order before this body, so Families is filled
        /// before the singleton can read it.
        /// </summary>
        static SuperTDB()
        {
            Instance = new SuperTDB();
        }

        /// <summary>
        /// Private, so Instance is the only object and all callers share it.
        /// </summary>
        private SuperTDB()
        {
        }

        public static SuperTDB Instance { get; private set; }

        public bool IsMicro810
        {
            // Compares the family's exact name, not the catalog id, so the empty-named fallback
            // row gives false.
            get { return Family.Name == "Micro810"; }
        }

        public bool IsMotionSupported
        {
            get { return Family.IsMotionSupported; }
        }

        public bool IsDNP3Supported
        {
            get { return Family.IsDNP3Supported; }
        }

        public bool IsDatalogSupported
        {
            get { return Family.IsDatalogSupported; }
        }

        public bool IsRecipeSupported
        {
            get { return Family.IsRecipeSupported; }
        }

        public bool IsHSCConfigPageSupported
        {
            get { return Family.IsHSCConfigPageSupported; }
        }

        public bool IsRetentiveDataMemorySupported
        {
            get { return Family.IsRetentiveDataMemorySupported; }
        }

        /// <summary>
        /// True when the project's controller is the software simulator, which has a simplified Ethernet page.
        /// </summary>
        public bool IsSimulator
        {
            get { return Family.IsSimulator; }
        }

        /// <summary>
        /// The number of embedded event input interrupts.
        /// </summary>
        public int NumEII
        {
            get { return Family.NumEII; }
        }

        /// <summary>
        /// The bytes of program and data memory, which share one space.
        /// </summary>
        public uint MemoryBytes
        {
            // For example, a Micro820 controller reports 81920 and an unmatched one reports 0.
            get { return Family.MemoryBytes; }
        }

        /// <summary>
        /// The bytes kept for the files embedded in the project.
        /// </summary>
        public uint EmbeddedFileBytes
        {
            get { return Family.EmbeddedFileBytes; }
        }

        /// <summary>
        /// The bytes and blocks of retentive data memory (0 without it).
        /// </summary>
        public uint RetentiveBytes
        {
            // Only the Micro870 row sets these, with 20480 bytes in 32 blocks.
            get { return Family.RetentiveBytes; }
        }

        public uint RetentiveBlocks
        {
            get { return Family.RetentiveBlocks; }
        }

        /// <summary>
        /// Checks the catalog id it is given, not the open project's. Only a Micro870 prefix gives
        /// true; null or an unknown id gives false.
        /// </summary>
        public bool IsLargeModelController(string catalogID)
        {
            return FamilyOf(catalogID).IsLargeModel;
        }

        private ControllerFamily Family
        {
            get
            {
                ControllerObject controller = DeviceInfo.Instance.Controller;
                // Read anew on each call, with no caching, so a controller change in DeviceInfo
                // shows up at once; a null controller passes a null id.
                return FamilyOf(controller == null ? null : controller.CatalogID);
            }
        }

        private static ControllerFamily FamilyOf(string catalogID)
        {
            // The null test sits inside the predicate so a null id matches no row. Matching
            // ignores case, so "micro820xyz" finds the Micro820 row. The ?? fallback means this
            // never returns null.
            return Families.FirstOrDefault(f => catalogID != null && catalogID.StartsWith(f.Name, StringComparison.OrdinalIgnoreCase))
                ?? ControllerFamily.Unknown;
        }

        /// <summary>
        /// Mutable only so that the table can be filled with object initializers; the class is
        /// private, so no outside code can change a row.
        /// </summary>
        private class ControllerFamily
        {
            /// <summary>
            /// Has an empty name and is not in Families, so it is reached only through the fallback
            /// in FamilyOf.
            /// </summary>
            public static readonly ControllerFamily Unknown = new ControllerFamily(string.Empty);

            public ControllerFamily(string name)
            {
                Name = name;
            }

            public string Name { get; private set; }

            public int NumEII { get; set; }

            public bool IsMotionSupported { get; set; }

            public bool IsDNP3Supported { get; set; }

            public bool IsDatalogSupported { get; set; }

            public bool IsRecipeSupported { get; set; }

            public bool IsHSCConfigPageSupported { get; set; }

            public bool IsRetentiveDataMemorySupported { get; set; }

            public uint MemoryBytes { get; set; }

            public uint EmbeddedFileBytes { get; set; }

            public uint RetentiveBytes { get; set; }

            public uint RetentiveBlocks { get; set; }

            public bool IsLargeModel { get; set; }

            public bool IsSimulator { get; set; }
        }
    }
}
