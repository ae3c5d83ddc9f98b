namespace TorvaZa.GarriTia.CCWHelpContext
{
    using System.Collections.Generic;

    /// <summary>
    /// Maps the help key of a page or dialog to its topic in the help file.
    /// A key without an entry has a topic of the same name.
    /// </summary>
    public class HelpTopicProvider
    {
        private readonly Dictionary<string, string> topics = new Dictionary<string, string>
        {
            { "AxisMonitorControl", "MotionAxisStatusMonitorControl" },
            { "HSCCounterZero", "HscInstructionCounters" },
            { "HSCCounterOne", "HscInstructionCounters" },
            { "CommunicationDiagnoseDNP3", "CommunicationDiagnose" },
            { "CommunicationDiagnoseModbusRTU", "CommunicationDiagnose" },
            { "CommunicationDiagnoseCIPSerial", "CommunicationDiagnose" },
        };

        static HelpTopicProvider()
        {
            Instance = new HelpTopicProvider();
        }

        private HelpTopicProvider()
        {
        }

        public static HelpTopicProvider Instance { get; private set; }

        public string GetTopic(string key)
        {
            string topic;
            return topics.TryGetValue(key, out topic) ? topic : key;
        }
    }
}
