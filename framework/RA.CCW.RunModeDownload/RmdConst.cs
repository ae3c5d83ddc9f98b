namespace RA.CCW.RunModeDownload
{
    using System.Collections.Generic;

    /// <summary>
    /// Constants of run mode download.
    /// </summary>
    public static class RmdConst
    {
        /// <summary>
        /// The bytes kept free for run mode changes, per choice.
        /// </summary>
        public static readonly IReadOnlyDictionary<RMCReserveSpaceSize, uint> PredefinedRMCMemoryReservationSize = new Dictionary<RMCReserveSpaceSize, uint>
        {
            { RMCReserveSpaceSize.Small, 2048 },
            { RMCReserveSpaceSize.Medium, 4096 },
            { RMCReserveSpaceSize.Large, 8192 },
        };
    }
}
