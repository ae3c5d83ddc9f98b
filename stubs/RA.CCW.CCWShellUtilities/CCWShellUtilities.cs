// Stand-in for the IDE shell's project services: marks the controller project as needing a full build.
namespace RA.CCW.CCWShellUtilities
{
    /// <summary>
    /// Shell services of the IDE for the open Micro800 project.
    /// </summary>
    public class CCWShellUtilities
    {
        static CCWShellUtilities()
        {
            Instance = new CCWShellUtilities();
        }

        private CCWShellUtilities()
        {
        }

        public static CCWShellUtilities Instance { get; private set; }

        /// <summary>
        /// True once the project was cleaned, i.e. it must be built again before a download.
        /// </summary>
        public bool IsProjectCleaned { get; private set; }

        /// <summary>
        /// Removes the build results of the project so that the next build compiles everything again.
        /// </summary>
        public void CleanMicro800Project(bool showProgress)
        {
            IsProjectCleaned = true;
        }
    }
}
