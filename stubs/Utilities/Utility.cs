// Stand-in for the IDE's help viewer: it keeps the topic that would be shown instead of opening a viewer.
namespace TorvaZa.GarriTia.Utilities
{
    public static class Utility
    {
        /// <summary>
        /// A topic that wins over the keyword of the focused page while it is set (the diagnose window sets it).
        /// </summary>
        public static string HighestPriorityHelpTopic { get; set; }

        public static string LastDisplayedTopic { get; private set; }

        public static void DisplayF1HelpTopic(string topic)
        {
            LastDisplayedTopic = string.IsNullOrEmpty(HighestPriorityHelpTopic) ? topic : HighestPriorityHelpTopic;
        }

        /// <summary>
        /// Parses a byte in the given style (e.g. hexadecimal).
        /// </summary>
        public static byte ByteParse(string text, System.Globalization.NumberStyles style, System.IFormatProvider provider)
        {
            return byte.Parse(text, style, provider);
        }
    }
}
