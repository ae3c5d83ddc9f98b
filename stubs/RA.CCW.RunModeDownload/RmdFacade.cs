// Stand-in for the controller communication's run mode download: tells whether a run mode change is in progress.
namespace RA.CCW.RunModeDownload
{
    /// <summary>
    /// Entry to the run mode download state.
    /// </summary>
    public static class RmdFacade
    {
        private static readonly RmdStatusQuerier querier = new RmdStatusQuerier();

        public static RmdStatusQuerier GetRmdStatusQuerier()
        {
            return querier;
        }
    }

    /// <summary>
    /// The run mode download state of the connected controller.
    /// </summary>
    public class RmdStatusQuerier
    {
        /// <summary>
        /// True while the project is being changed in run mode (set by the controller connection).
        /// </summary>
        public bool InRmd { get; set; }

        public bool IsInRmd()
        {
            return InRmd;
        }
    }
}
