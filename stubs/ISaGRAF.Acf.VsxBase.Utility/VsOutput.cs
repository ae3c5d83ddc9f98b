// Stand-in for the IDE's output window: keeps the printed lines instead of showing them.
namespace ISaGRAF.Acf.VsxBase.Utility
{
    using System.Collections.Generic;

    /// <summary>
    /// Writes to the output window of the IDE.
    /// </summary>
    public static class VsOutput
    {
        private static readonly List<string> lines = new List<string>();

        /// <summary>
        /// The lines printed so far.
        /// </summary>
        public static IList<string> Lines
        {
            get { return lines; }
        }

        public static void PrintToOutputWindow(string message, bool activate)
        {
            lines.Add(message);
        }
    }
}
