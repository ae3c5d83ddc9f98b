namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The DeviceNet scanner in a plug-in slot: its state as the controller reports it in the counters of the slot
    /// channel ("status", "mode", "baudRate", "address", "autoscan", and "node0".."node63" with a NodeStatus each).
    /// </summary>
    public class DeviceNetDiagnoseViewModel : NetworkDiagnosePortViewModelBase
    {
        private const int NodeCount = 64;

        private static readonly string[] StatusColors = { "White", "Green", "Red", "Blue", "Gray" };

        public DeviceNetDiagnoseViewModel(ushort channel)
            : base(channel)
        {
            RefreshCommand = new RelayCommand(Refresh);
            Refresh();
        }

        /// <summary>
        /// The scan status of a node.
        /// </summary>
        public enum NodeStatus
        {
            NotConfigured = 0,
            Connected = 1,
            Fault = 2,
            Scanner = 3,
            NotInRange = 4
        }

        public int SlotNumber
        {
            get { return Channel - PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN + 1; }
        }

        public string Status
        {
            get { return this["status"] == 0 ? "OK" : "Fault (code " + this["status"] + ")"; }
        }

        public string Mode
        {
            get { return this["mode"] == 0 ? "Idle" : "Run"; }
        }

        public string BaudRate
        {
            get { return this["baudRate"] + " kbps"; }
        }

        public uint Address
        {
            get { return this["address"]; }
        }

        public string Autoscan
        {
            get { return this["autoscan"] == 0 ? "Off" : "On"; }
        }

        /// <summary>
        /// The 64 nodes of the network, by address, with the colour of their scan status.
        /// </summary>
        public List<DeviceNetNode> Nodes { get; private set; }

        /// <summary>
        /// True when a node of the scan list does not respond.
        /// </summary>
        public bool HasFaultedNodes
        {
            get { return Nodes.Exists(n => n.Status == NodeStatus.Fault); }
        }

        public RelayCommand RefreshCommand { get; private set; }

        public override void Refresh()
        {
            base.Refresh();
            var nodes = new List<DeviceNetNode>();
            for (int address = 0; address < NodeCount; address++)
            {
                uint status = this["node" + address];
                nodes.Add(new DeviceNetNode(address, status < StatusColors.Length ? (NodeStatus)status : NodeStatus.NotInRange));
            }

            Nodes = nodes;
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// One node cell of the scan list map.
        /// </summary>
        public class DeviceNetNode
        {
            public DeviceNetNode(int address, NodeStatus status)
            {
                Address = address;
                Status = status;
            }

            public int Address { get; private set; }

            public NodeStatus Status { get; private set; }

            /// <summary>
            /// The colour of the cell (a colour name the view converts to a brush).
            /// </summary>
            public string StatusColor
            {
                get { return StatusColors[(int)Status]; }
            }
        }
    }
}
