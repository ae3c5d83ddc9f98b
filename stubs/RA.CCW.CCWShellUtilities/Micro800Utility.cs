// Stand-in for the IDE shell's access to the open Micro800 project of the IEC engine.
namespace RA.CCW.CCWShellUtilities
{
    using System.Collections.Generic;
    using ISaGRAF.Acf;

    /// <summary>
    /// Gives the pages the engine objects of the open Micro800 project.
    /// </summary>
    public static class Micro800Utility
    {
        private static IAcfCamProject camProject;

        /// <summary>
        /// The programs (POUs) of the open project, by POU number.
        /// </summary>
        public static IDictionary<long, string> Programs { get; } = new SortedDictionary<long, string>();

        /// <summary>
        /// The names of the global variables of the open project.
        /// </summary>
        public static IList<string> GlobalVariables { get; } = new List<string>();

        /// <summary>
        /// Registers the open project (done by the host when it opens one).
        /// </summary>
        public static void SetMicro800CamProject(IAcfCamProject project)
        {
            camProject = project;
        }

        /// <summary>
        /// The open project, or null when none is open.
        /// </summary>
        public static IAcfCamProject GetMicro800CamProject()
        {
            return camProject;
        }

        /// <summary>
        /// The resource (controller program) of the open project, as the host registered it with the bridge, or null.
        /// </summary>
        public static ISaGRAF.Acf.Control.IAcfResource GetMicro800Resource()
        {
            return TorvaZa.GarriTia.CCWSingletons.CCWSingleton.Instance.GetCCWBridgeManager()
                .GetValue(TorvaZa.GarriTia.InfoModelBase.CCWBridgeManagerConstants.Resource) as ISaGRAF.Acf.Control.IAcfResource;
        }

        private static ushort[] embeddedInputs = new ushort[0];
        private static ushort[] embeddedOutputs = new ushort[0];

        /// <summary>
        /// Registers the channel numbers of the embedded inputs and outputs of the open project's controller (done by
        /// the host when it opens a project).
        /// </summary>
        public static void SetEmbeddedIOPorts(ushort[] inputs, ushort[] outputs)
        {
            embeddedInputs = inputs ?? new ushort[0];
            embeddedOutputs = outputs ?? new ushort[0];
        }

        /// <summary>
        /// The channel numbers of the embedded inputs and outputs; copies, so callers may keep them.
        /// </summary>
        public static void GetEmbeddedIOPorts(out ushort[] inputs, out ushort[] outputs)
        {
            inputs = (ushort[])embeddedInputs.Clone();
            outputs = (ushort[])embeddedOutputs.Clone();
        }
    }
}
