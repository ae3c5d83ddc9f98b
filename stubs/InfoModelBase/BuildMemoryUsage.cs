// Stand-in for the memory figures of the IDE's last build of the project: the host sets them after a build.
namespace TorvaZa.GarriTia.InfoModelBase
{
    /// <summary>
    /// What the last build of the project uses of the controller's memory, in bytes (blocks for retentive blocks).
    /// The host serves it under CCWBridgeManagerConstants.BuildMemoryUsage and publishes CCWProjectBuilt.
    /// </summary>
    public class BuildMemoryUsage
    {
        public uint DataUsed { get; set; }

        public uint ProgramUsed { get; set; }

        public uint EmbeddedFileUsed { get; set; }

        public uint TempVarUsed { get; set; }

        public uint RetentiveUsed { get; set; }

        public uint RetentiveBlocksUsed { get; set; }

        /// <summary>
        /// The estimate of the memory a run mode change of the project needs.
        /// </summary>
        public uint RunModeChangeUsed { get; set; }
    }
}
