// Stand-in for a project that the controller or its memory card holds: the settings of it that the pages compare and copy.
namespace RA.CCW.Micro800Controller
{
    public class ProjectImage
    {
        public string CatalogID { get; set; }

        public string ProjectVersion { get; set; }

        public bool PowerUpInRunMode { get; set; }

        public bool FaultOverride { get; set; }

        /// <summary>
        /// When the controller loads the project from the memory card: 0 never, 1 on error, 2 always.
        /// </summary>
        public int LoadMode { get; set; }

        public bool LoadEthernetSettings { get; set; }

        public bool IncludeLogicalValues { get; set; }

        public bool IsEncrypted { get; set; }

        public string Password { get; set; }

        public ProjectImage Copy()
        {
            return (ProjectImage)MemberwiseClone();
        }
    }
}
