// Stand-in for the IDE's output window as the pages reach it: passes lines to the output window stand-in.
namespace RA.CCW.UI.Framework.DialogServices
{
    using ISaGRAF.Acf.VsxBase.Utility;

    /// <summary>
    /// Writes the reports of a page (e.g. of an import) to the IDE's output window.
    /// </summary>
    public class OutputWindowUtilityWrapper
    {
        public void WriteLine(string message)
        {
            VsOutput.PrintToOutputWindow(message, true);
        }
    }
}
