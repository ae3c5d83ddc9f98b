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

        // Diagnose: the clock, the faults and the communication counters of the controller.
        private readonly System.Collections.Generic.List<FaultRecord> faultLog = new System.Collections.Generic.List<FaultRecord>();
        private readonly System.Collections.Generic.Dictionary<ushort, System.Collections.Generic.Dictionary<string, uint>> counters =
            new System.Collections.Generic.Dictionary<ushort, System.Collections.Generic.Dictionary<string, uint>>();
        private System.TimeSpan clockOffset;

        /// <summary>
        /// The controller's real-time clock, in whole seconds as the device reports it; it runs on from the value that
        /// was last set.
        /// </summary>
        public System.DateTime ClockDateTime
        {
            get
            {
                System.DateTime now = System.DateTime.Now + clockOffset;
                return now.AddTicks(-(now.Ticks % System.TimeSpan.TicksPerSecond));
            }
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

        // Identity, clock battery, USB port and memory card backup.
        public string CatalogID { get; set; }

        public string Series { get; set; }

        public string SerialNumber { get; set; }

        public string FirmwareRevision { get; set; }

        public string BootRevision { get; set; }

        /// <summary>
        /// True when the project source is embedded in the controller with the compiled project.
        /// </summary>
        public bool IsProjectEmbedded { get; set; }

        public bool IsBatteryLow { get; set; }

        public bool IsUsbConnected { get; set; }

        public bool IsUsbSuspended { get; set; }

        public string UsbBusSpeed { get; set; }

        public string UsbMode { get; set; }

        public string UsbState { get; set; }

        public bool IsEthernetLinkActive { get; set; }

        public bool IsEthernetFullDuplex { get; set; }

        public string EthernetMACAddress { get; set; }

        /// <summary>
        /// The project the controller runs; null when it holds none.
        /// </summary>
        public ProjectImage Project { get; set; }

        /// <summary>
        /// The project backed up on the memory card; null when the card holds none.
        /// </summary>
        public ProjectImage MemoryCardProject { get; set; }

        // Data log and recipe files: the controller mode and the files on its memory card.

        /// <summary>
        /// True while the controller runs its program; false = program mode.
        /// </summary>
        public bool IsRunMode { get; set; }

        public bool IsMemoryCardPresent { get; set; }

        /// <summary>
        /// Whether the LCD module of a Micro810 is attached to the controller.
        /// </summary>
        public bool IsLCDModulePresent { get; set; }

        /// <summary>
        /// The files on the memory card: path on the card (e.g. "Datalog/DataSet1/20260101/file.csv") and content.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, byte[]> MemoryCardFiles { get; } = new System.Collections.Generic.Dictionary<string, byte[]>();

        // Ethernet page: the IP settings the controller runs with.
        public string EthernetIPAddress { get; set; }

        public string EthernetSubnetMask { get; set; }

        public string EthernetGatewayAddress { get; set; }

        // Motion: the live status of each axis, by axis name.

        /// <summary>
        /// The status the controller reports for each of its axes, by axis name.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, AxisStatus> AxisStatuses { get; } = new System.Collections.Generic.Dictionary<string, AxisStatus>();
    }
}
