namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The network diagnose page: which port is diagnosed (a serial port or the Ethernet port), which driver or
    /// protocol runs on it, and the view model of the counters of that port. While the page is visible the counters
    /// are read from the controller once a second.
    /// </summary>
    public class NetworkDiagnoseViewModel : CCWViewModelBase, IDiagnosticPageViewModel
    {
        private const int CommPortSerialIndex = 0;
        private const int CommPortEthernetIndex = 1;
        private const int PollingPeriod = 1000;

        private static readonly DiagnoseDriverType[] EthernetProtocols =
        {
            DiagnoseDriverType.EthernetIP, DiagnoseDriverType.Socket, DiagnoseDriverType.DNP3Ethernet
        };

        private readonly List<DiagnosePortType> serialPorts = new List<DiagnosePortType>();
        private readonly List<ushort> serialSlots = new List<ushort>();
        private NetworkDiagnosePortViewModelBase portViewModel;
        private Timer pollingTimer;
        private readonly object sync = new object();

        public NetworkDiagnoseViewModel()
        {
            CommPortTypeItems = new List<string> { "Serial Port", "Ethernet" };
            SerialPortTypeItems = new List<string>();
            serialPorts.Add(DiagnosePortType.Port1);
            serialSlots.Add(PPICDConstants.COMMSChannelID_INVALID);
            SerialPortTypeItems.Add("Embedded Serial Port");
            foreach (DF1ComDriverObject driver in SlotSerialChannels())
            {
                AddSlotPort(driver.Instance, " Serial Port");
            }

            foreach (KeyValuePair<ushort, string> port in ConnectedController.Instance.PortDrivers)
            {
                if (port.Value == DiagnoseDriverType.DeviceNet.ToString() && IsSlotChannel(port.Key))
                {
                    AddSlotPort(port.Key, " DeviceNet");
                }
            }

            EthernetProtocolItems = new List<string> { "EtherNet/IP", "Socket" };
            if (SuperTDB.Instance.IsDNP3Supported)
            {
                EthernetProtocolItems.Add("DNP3");
            }

            SelectPort();
        }

        /// <summary>
        /// Raised when the port, driver or protocol changed, so that another counter panel must be shown.
        /// </summary>
        public event EventHandler PortViewModelChanged;

        public List<string> CommPortTypeItems { get; private set; }

        public int CommPortTypeIndex
        {
            get { return CommonDiagnoseFunction.IsEthernetDriver ? CommPortEthernetIndex : CommPortSerialIndex; }
        }

        public List<string> SerialPortTypeItems { get; private set; }

        public int SerialPortTypeIndex
        {
            get
            {
                for (int i = 0; i < serialPorts.Count; i++)
                {
                    if (serialPorts[i] == CommonDiagnoseFunction.GetCommPortType() && serialSlots[i] == CommonDiagnoseFunction.GetSelectedSlot())
                    {
                        return i;
                    }
                }

                return 0;
            }
        }

        public bool IsSerialPort
        {
            get { return !CommonDiagnoseFunction.IsEthernetDriver; }
        }

        public List<string> EthernetProtocolItems { get; private set; }

        public int EthernetProtocolIndex
        {
            get { return Math.Max(0, Array.IndexOf(EthernetProtocols, CommonDiagnoseFunction.DriverType)); }
        }

        /// <summary>
        /// The name of the driver that runs on the diagnosed serial port.
        /// </summary>
        public string SerialDriverText
        {
            get
            {
                switch (CommonDiagnoseFunction.DriverType)
                {
                    case DiagnoseDriverType.ModbusRTU:
                        return "Modbus RTU";
                    case DiagnoseDriverType.DNP3Serial:
                        return "DNP3";
                    case DiagnoseDriverType.DeviceNet:
                        return "DeviceNet";
                    default:
                        return "CIP Serial";
                }
            }
        }

        /// <summary>
        /// The DF1 mode of the diagnosed serial port; empty when the port runs no CIP serial driver.
        /// </summary>
        public string DF1ModeText
        {
            get
            {
                DF1ComDriverObject df1 = CommonDiagnoseFunction.IsCIPSerialDriver ? CommonDiagnoseFunction.GetDF1ObjectPublic() : null;
                return df1 == null ? string.Empty : df1.DF1Mode.ToString();
            }
        }

        /// <summary>
        /// The counters of the diagnosed port.
        /// </summary>
        public NetworkDiagnosePortViewModelBase PortViewModel
        {
            get { return portViewModel; }
        }

        /// <summary>
        /// Chooses between the serial ports (index 0) and the Ethernet port (index 1).
        /// </summary>
        public void ChangeCommPortTypeIndex(int index)
        {
            if (index == CommPortTypeIndex)
            {
                return;
            }

            if (index == CommPortEthernetIndex)
            {
                CommonDiagnoseFunction.SetCommPortType(DiagnosePortType.PortStd, PPICDConstants.COMMSChannelID_INVALID);
            }
            else
            {
                CommonDiagnoseFunction.SetCommPortType(serialPorts[0], serialSlots[0]);
            }

            SelectPort();
        }

        /// <summary>
        /// Chooses one of the serial ports: the embedded one or that of a plug-in slot (only while a serial port is
        /// diagnosed).
        /// </summary>
        public void ChangePortTypeIndex(int index)
        {
            if (!IsSerialPort || index < 0 || index >= serialPorts.Count || index == SerialPortTypeIndex)
            {
                return;
            }

            CommonDiagnoseFunction.SetCommPortType(serialPorts[index], serialSlots[index]);
            SelectPort();
        }

        /// <summary>
        /// Chooses the protocol of the Ethernet port whose counters are shown.
        /// </summary>
        public void ChangeProtocolTypeIndex(int index)
        {
            if (index < 0 || index >= EthernetProtocolItems.Count || !CommonDiagnoseFunction.IsEthernetDriver)
            {
                return;
            }

            if (CommonDiagnoseFunction.DriverType != EthernetProtocols[index])
            {
                CommonDiagnoseFunction.DriverType = EthernetProtocols[index];
                SelectPort();
            }
        }

        /// <summary>
        /// Sets the counters of the diagnosed port to zero on the controller.
        /// </summary>
        public void ResetCounters()
        {
            lock (sync)
            {
                portViewModel?.ResetCounters();
            }
        }

        /// <summary>
        /// Reads the counters again (from the polling thread too, hence the lock against a reset).
        /// </summary>
        public void Refresh()
        {
            lock (sync)
            {
                portViewModel?.Refresh();
            }
        }

        /// <summary>
        /// Starts reading the counters once a second (the page is shown), or stops it (the page is hidden).
        /// </summary>
        public void SetPolling(bool isPolling)
        {
            if (isPolling && pollingTimer == null)
            {
                pollingTimer = new Timer(state => Refresh(), null, 0, PollingPeriod);
            }
            else if (!isPolling && pollingTimer != null)
            {
                pollingTimer.Dispose();
                pollingTimer = null;
            }
        }

        public override void CleanUp()
        {
            SetPolling(false);
        }

        private static IEnumerable<DF1ComDriverObject> SlotSerialChannels()
        {
            var result = new List<DF1ComDriverObject>();
            foreach (CIPObject configurationObject in DeviceInfo.Instance.Objects)
            {
                var driver = configurationObject as DF1ComDriverObject;
                if (driver != null && IsSlotChannel(driver.Instance))
                {
                    result.Add(driver);
                }
            }

            return result;
        }

        private static bool IsSlotChannel(ushort channel)
        {
            return channel >= PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN && channel != PPICDConstants.COMMSChannelID_INVALID;
        }

        private void AddSlotPort(ushort channel, string kind)
        {
            ushort slot = (ushort)(channel - PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN);
            serialPorts.Add(DiagnosePortType.Port0);
            serialSlots.Add(slot);
            SerialPortTypeItems.Add("Plug-in Slot " + (slot + 1) + kind);
        }

        /// <summary>
        /// Makes the counter view model of the port and driver that CommonDiagnoseFunction now names.
        /// </summary>
        private void SelectPort()
        {
            DiagnosePortType portType = CommonDiagnoseFunction.GetCommPortType();
            if (portType != DiagnosePortType.PortStd && !serialPorts.Contains(portType))
            {
                CommonDiagnoseFunction.SetCommPortType(serialPorts[0], serialSlots[0]);
            }

            ushort channel = CommonDiagnoseFunction.GetChannelId();
            if (!CommonDiagnoseFunction.IsEthernetDriver)
            {
                string driverName;
                DiagnoseDriverType driver;
                CommonDiagnoseFunction.DriverType = ConnectedController.Instance.PortDrivers.TryGetValue(channel, out driverName)
                    && Enum.TryParse(driverName, out driver) && driver != DiagnoseDriverType.EthernetIP
                    && driver != DiagnoseDriverType.Socket && driver != DiagnoseDriverType.DNP3Ethernet
                    ? driver
                    : DiagnoseDriverType.CIPSerial;
            }

            switch (CommonDiagnoseFunction.DriverType)
            {
                case DiagnoseDriverType.ModbusRTU:
                    portViewModel = new ModbusRTUDiagnoseViewModel(channel);
                    break;
                case DiagnoseDriverType.DNP3Serial:
                case DiagnoseDriverType.DNP3Ethernet:
                    portViewModel = new DNP3DiagnoseViewModel(channel);
                    break;
                case DiagnoseDriverType.EthernetIP:
                    portViewModel = new EthernetDiagnoseViewModel(channel);
                    break;
                case DiagnoseDriverType.Socket:
                    portViewModel = new SocketCounterViewModel(channel);
                    break;
                case DiagnoseDriverType.DeviceNet:
                    portViewModel = new DeviceNetDiagnoseViewModel(channel);
                    break;
                default:
                    portViewModel = new CIPSerialDiagnoseViewModel(channel);
                    break;
            }

            OnPropertyChanged(string.Empty);
            PortViewModelChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
