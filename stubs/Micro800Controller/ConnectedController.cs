// Stand-in for the controller itself and the live connection to it: it keeps the online state as plain values,
// which the pages read and change as they would on the device.
namespace RA.CCW.Micro800Controller
{
    public class ConnectedController
    {
        static ConnectedController()
        {
            Instance = new ConnectedController();
        }

        private ConnectedController()
        {
        }

        public static ConnectedController Instance { get; private set; }

        public bool IsOnline { get; set; }

        // Diagnose (area A): the clock, the faults and the communication counters of the controller.
        private readonly System.Collections.Generic.List<FaultRecord> faultLog = new System.Collections.Generic.List<FaultRecord>();
        private readonly System.Collections.Generic.Dictionary<ushort, System.Collections.Generic.Dictionary<string, uint>> counters =
            new System.Collections.Generic.Dictionary<ushort, System.Collections.Generic.Dictionary<string, uint>>();
        private System.TimeSpan clockOffset;

        /// <summary>
        /// The controller's real-time clock; it runs on from the value that was last set.
        /// </summary>
        public System.DateTime ClockDateTime
        {
            get { return System.DateTime.Now + clockOffset; }
            set { clockOffset = value - System.DateTime.Now; }
        }

        /// <summary>
        /// The code of the current major fault; 0 when the controller has none.
        /// </summary>
        public int MajorFaultCode { get; set; }

        public string MajorFaultDescription { get; set; }

        /// <summary>
        /// The faults the controller logged, oldest first.
        /// </summary>
        public System.Collections.Generic.IList<FaultRecord> FaultLog
        {
            get { return faultLog; }
        }

        public void ClearFaults()
        {
            MajorFaultCode = 0;
            MajorFaultDescription = string.Empty;
            faultLog.Clear();
        }

        /// <summary>
        /// The communication counters of one channel, by name; the device counts, the stand-in keeps what was set.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, uint> GetCounters(ushort channel)
        {
            System.Collections.Generic.Dictionary<string, uint> channelCounters;
            if (!counters.TryGetValue(channel, out channelCounters))
            {
                channelCounters = new System.Collections.Generic.Dictionary<string, uint>();
                counters[channel] = channelCounters;
            }

            return channelCounters;
        }

        /// <summary>
        /// The driver that runs on each serial channel of the controller, by channel id ("CIPSerial", "ModbusRTU",
        /// "DNP3Serial"); a channel that is not listed runs CIP serial.
        /// </summary>
        public System.Collections.Generic.IDictionary<ushort, string> PortDrivers { get; } = new System.Collections.Generic.Dictionary<ushort, string>();

        public void ResetCounters(ushort channel)
        {
            System.Collections.Generic.IDictionary<string, uint> channelCounters = GetCounters(channel);
            foreach (string name in new System.Collections.Generic.List<string>(channelCounters.Keys))
            {
                channelCounters[name] = 0;
            }
        }

        // Data log and recipe files (area E): the controller mode and the files on its memory card.

        /// <summary>
        /// True while the controller runs its program; false = program mode.
        /// </summary>
        public bool IsRunMode { get; set; }

        public bool IsMemoryCardPresent { get; set; }

        /// <summary>
        /// The files on the memory card: path on the card (e.g. "Datalog/DataSet1/20260101/file.csv") and content.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, byte[]> MemoryCardFiles { get; } = new System.Collections.Generic.Dictionary<string, byte[]>();
    }
}
