// Stand-in for the keys of the IDE's message bridge (its messages and the values it serves).
namespace TorvaZa.GarriTia.InfoModelBase
{
    public static class CCWBridgeManagerConstants
    {
        public const string CCWProjectClosed = "CCWProjectClosed";

        /// <summary>Asks the IDE to open the editor of the program unit whose name is the value of this key.</summary>
        public const string NavigateToPou = "NavigateToPou";

        /// <summary>
        /// Asks the host to relabel the node of a PTO axis; the value of the same key is the axis's logical id.
        /// </summary>
        public const string CCWAxisNodeLabelChanged = "CCWAxisNodeLabelChanged";

        /// <summary>
        /// Asks the host to relabel the node of a feedback axis; the value of the same key is the axis's logical id.
        /// </summary>
        public const string CCWFBAxisNodeLabelChanged = "CCWFBAxisNodeLabelChanged";

        /// <summary>Published after the IDE built the project; the value of BuildMemoryUsage is then the new figures.</summary>
        public const string CCWProjectBuilt = "CCWProjectBuilt";

        /// <summary>The memory figures (a BuildMemoryUsage) of the last build of the project.</summary>
        public const string BuildMemoryUsage = "BuildMemoryUsage";

        public const string ControllerPassword = "ControllerPassword";
        public const string Resource = "Resource";

        /// <summary>
        /// Asks the host to show the diagnose tool window for the port CommonDiagnoseFunction names.
        /// </summary>
        public const string ShowDiagnoseWindow = "ShowDiagnoseWindow";
    }
}
