/*
 * Binds the Ethernet page to four configuration objects: TCP/IP, Ethernet link, DNP3 over IP, and
 * a miscellaneous configuration that holds the DNP3-over-Ethernet switch. UpdateDataObjects finds
 * or adds each object and must run before any property is read, which the constructor ensures.
 * Every setter goes through Write, which applies the value, marks the owning object as edited and
 * raises the change events. WriteAddress and WriteNumber validate the text first and, when they
 * refuse it, only raise the event. The download and upload commands copy the IP settings between
 * the project and the connected controller.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Runtime.CompilerServices;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.InfoModelBase;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// View model of the Ethernet page: IP settings, port settings, EtherNet/IP inactivity timeout, Modbus TCP
    /// status and DNP3 over IP. Values are read from and written to the TCP/IP, Ethernet link and DNP3-over-IP
    /// objects of the configuration.
    /// </summary>
    public class EthernetControlViewModel : CCWViewModelBase
    {
        /// <summary>
        /// Stands for an unset address: blank address text is stored as this, and
        /// AutoGenerateSubMask treats it like an empty address or mask.
        /// </summary>
        private const string EmptyAddress = "0.0.0.0";
        private TCPIPObject tcpip;
        private EthernetLinkObject link;
        private DNP3OverIPObject dnp3;
        private MiscellaneousConfiguration2 misc;

        public EthernetControlViewModel()
        {
            // Both transfer commands can run only while a controller is online, while the diagnose
            // command is always available.
            DownloadCommand = new RelayCommand(DownloadSettings, () => IsOnline);
            UploadCommand = new RelayCommand(UploadSettings, () => IsOnline);
            DiagnoseCommand = new RelayCommand(ShowDiagnose);
            // Must run before the page reads any property, because every getter dereferences the
            // four object fields.
            UpdateDataObjects();
        }

        /// <summary>
        /// Writes the project's IP settings into the controller.
        /// </summary>
        public RelayCommand DownloadCommand { get; private set; }

        /// <summary>
        /// Takes the controller's IP settings into the project.
        /// </summary>
        public RelayCommand UploadCommand { get; private set; }

        /// <summary>
        /// Opens the diagnose window on the Ethernet port.
        /// </summary>
        public RelayCommand DiagnoseCommand { get; private set; }

        public bool IsOnline
        {
            get { return ConnectedController.Instance.IsOnline; }
        }

        /// <summary>
        /// True while online with IP settings in the controller that differ from the project's.
        /// </summary>
        public bool IsSettingsOutOfSync
        {
            get
            {
                ConnectedController controller = ConnectedController.Instance;
                // A plain string comparison against the controller's values, which are read fresh
                // on each get; Write and DownloadSettings raise it after each change.
                return IsOnline && (controller.EthernetIPAddress != IPAddress || controller.EthernetSubnetMask != SubnetMask
                    || controller.EthernetGatewayAddress != GatewayAddress);
            }
        }

        public IList<int> Speeds { get; } = new List<int> { 10, 100 };

        public IList<string> Duplexes { get; } = new List<string> { "Half", "Full" };

        public IList<string> EndPointTypes { get; } = new List<string> { "TCP Listening", "TCP Dual", "UDP Only" };

        /// <summary>
        /// True while the page is on screen.
        /// </summary>
        public bool IsPageShown { get; private set; }

        /// <summary>
        /// Where the address comes from at startup.
        /// </summary>
        public TCPIPObject.eStartupConfig StartupConfig
        {
            get { return tcpip.StartupConfig; }
            // Changing the startup source also changes what IsDhcp and IsStatic return, so both
            // are raised with it.
            set { Write(value, v => tcpip.StartupConfig = v, tcpip, nameof(StartupConfig), nameof(IsDhcp), nameof(IsStatic)); }
        }

        public bool IsDhcp
        {
            get { return tcpip.StartupConfig == TCPIPObject.eStartupConfig.Dhcp; }
            // False always selects the settable source, which keeps IsStatic the inverse of
            // IsDhcp.
            set { StartupConfig = value ? TCPIPObject.eStartupConfig.Dhcp : TCPIPObject.eStartupConfig.Settable; }
        }

        public bool IsStatic
        {
            get { return !IsDhcp; }
            set { IsDhcp = !value; }
        }

        public string IPAddress
        {
            get { return tcpip.IPAddress; }
            set { WriteAddress(value, v => tcpip.IPAddress = v, tcpip); }
        }

        public string SubnetMask
        {
            get { return tcpip.SubnetMask; }
            set { WriteAddress(value, v => tcpip.SubnetMask = v, tcpip); }
        }

        public string GatewayAddress
        {
            get { return tcpip.GatewayAddress; }
            set { WriteAddress(value, v => tcpip.GatewayAddress = v, tcpip); }
        }

        public bool IsACDEnabled
        {
            get { return tcpip.IsACDEnabled; }
            set { Write(value, v => tcpip.IsACDEnabled = v, tcpip); }
        }

        /// <summary>
        /// Whether the port is switched on.
        /// </summary>
        public EthernetLinkObject.eAdminState AdminState
        {
            get { return link.AdminState; }
            // The port state feeds IsPortEnabled, IsPortDisabled and IsSpeedDuplexEditable, and
            // through Write also the two status texts.
            set { Write(value, v => link.AdminState = v, link, nameof(AdminState), nameof(IsPortEnabled), nameof(IsPortDisabled), nameof(IsSpeedDuplexEditable)); }
        }

        public bool IsPortEnabled
        {
            get { return link.AdminState == EthernetLinkObject.eAdminState.Enabled; }
            set { AdminState = value ? EthernetLinkObject.eAdminState.Enabled : EthernetLinkObject.eAdminState.Disabled; }
        }

        public bool IsPortDisabled
        {
            get { return !IsPortEnabled; }
            set { IsPortEnabled = !value; }
        }

        public bool IsAutoNegotiate
        {
            get { return link.AutoNegotiate; }
            // IsSpeedDuplexEditable is raised too, because it reads this flag.
            set { Write(value, v => link.AutoNegotiate = v, link, nameof(IsAutoNegotiate), nameof(IsSpeedDuplexEditable)); }
        }

        /// <summary>
        /// Speed and duplex are set by hand only on an enabled port without auto-negotiation.
        /// </summary>
        public bool IsSpeedDuplexEditable
        {
            get { return IsPortEnabled && !IsAutoNegotiate; }
        }

        public int Speed
        {
            get { return link.Speed; }
            set { Write(value, v => link.Speed = v, link); }
        }

        public string Duplex
        {
            get { return link.FullDuplex ? Duplexes[1] : Duplexes[0]; }
            // Any text other than "Full" stores half duplex.
            set { Write(value, v => link.FullDuplex = v == Duplexes[1], link); }
        }

        public string EtherNetIPPortStatus
        {
            // Depends only on the port state, and Write raises it after every change.
            get { return IsPortEnabled ? "EtherNet/IP: enabled (TCP port 44818)" : "EtherNet/IP: disabled"; }
        }

        public string ModbusTcpServerStatus
        {
            get { return IsPortEnabled ? "Modbus TCP server: enabled (TCP port 502)" : "Modbus TCP server: disabled"; }
        }

        public bool IsInactivityTimeoutEnabled
        {
            get
            {
                return tcpip.InactivityTimeout != 0;
            }

            set
            {
                // Turning the timeout on keeps a non-zero value and starts from 120 s when it was
                // 0, so 0 becomes 120 while 300 stays 300; turning it off stores 0, which the
                // getter reads as off. The property name is given explicitly because the params
                // list of dependents follows it.
                Write(value, v => tcpip.InactivityTimeout = (ushort)(v ? (tcpip.InactivityTimeout == 0 ? 120 : tcpip.InactivityTimeout) : 0), tcpip, nameof(IsInactivityTimeoutEnabled), nameof(InactivityTimeout));
            }
        }

        /// <summary>
        /// Inactivity timeout in seconds, 1..3600.
        /// </summary>
        public string InactivityTimeout
        {
            get { return tcpip.InactivityTimeout.ToString(CultureInfo.InvariantCulture); }
            // 0 is refused here, so the timeout can be switched off only through
            // IsInactivityTimeoutEnabled; the maximum of 3600 fits the ushort field.
            set { WriteNumber(value, 1, 3600, v => tcpip.InactivityTimeout = v, tcpip); }
        }

        public bool IsDNP3Supported
        {
            get { return SuperTDB.Instance.IsDNP3Supported; }
        }

        public bool IsDNP3OverIPEnabled
        {
            get { return misc.IsDnp3OverEthernet; }
            // The switch lives in the miscellaneous configuration, so edits mark that object as
            // changed, not the DNP3 object.
            set { Write(value, v => misc.IsDnp3OverEthernet = v, misc); }
        }

        public string SlaveNodeAddress
        {
            get { return dnp3.SlaveNodeAddress.ToString(CultureInfo.InvariantCulture); }
            // Accepts 0 to 65519, the same range as the master node addresses.
            set { WriteNumber(value, 0, 65519, v => dnp3.SlaveNodeAddress = v, dnp3); }
        }

        public bool IsMasterAddressValidation
        {
            get { return dnp3.IsMasterAddressValidation; }
            set { Write(value, v => dnp3.IsMasterAddressValidation = v, dnp3); }
        }

        public bool IsSelfAddressEnabled
        {
            get { return dnp3.IsSelfAddressEnabled; }
            set { Write(value, v => dnp3.IsSelfAddressEnabled = v, dnp3); }
        }

        /// <summary>
        /// Fixed slots 0 to 4 of the master node list, so that list must have at least five
        /// entries.
        /// </summary>
        public string MasterNode0 { get { return GetNode(0); } set { SetNode(0, value); } }

        public string MasterNode1 { get { return GetNode(1); } set { SetNode(1, value); } }

        public string MasterNode2 { get { return GetNode(2); } set { SetNode(2, value); } }

        public string MasterNode3 { get { return GetNode(3); } set { SetNode(3, value); } }

        public string MasterNode4 { get { return GetNode(4); } set { SetNode(4, value); } }

        public bool IsMasterIPAccessControl
        {
            get { return dnp3.IsMasterIPAccessControl; }
            set { Write(value, v => dnp3.IsMasterIPAccessControl = v, dnp3); }
        }

        /// <summary>
        /// Slots 0 to 4 of the master IP list; WriteAddress refuses text that is not a dotted IPv4
        /// address.
        /// </summary>
        public string MasterIP0 { get { return dnp3.MasterIPAddresses[0]; } set { SetMasterIP(0, value); } }

        public string MasterIP1 { get { return dnp3.MasterIPAddresses[1]; } set { SetMasterIP(1, value); } }

        public string MasterIP2 { get { return dnp3.MasterIPAddresses[2]; } set { SetMasterIP(2, value); } }

        public string MasterIP3 { get { return dnp3.MasterIPAddresses[3]; } set { SetMasterIP(3, value); } }

        public string MasterIP4 { get { return dnp3.MasterIPAddresses[4]; } set { SetMasterIP(4, value); } }

        public string EndPointType
        {
            get { return dnp3.EndPointType; }
            set { Write(value, v => dnp3.EndPointType = v, dnp3); }
        }

        /// <summary>
        /// The ports and the keep-alive interval accept whole numbers from 1 to 65535, so 0 is
        /// refused.
        /// </summary>
        public string LocalUDPPort { get { return ToText(dnp3.LocalUDPPort); } set { WriteNumber(value, 1, 65535, v => dnp3.LocalUDPPort = v, dnp3); } }

        public string LocalTCPPort { get { return ToText(dnp3.LocalTCPPort); } set { WriteNumber(value, 1, 65535, v => dnp3.LocalTCPPort = v, dnp3); } }

        public string KeepAliveInterval { get { return ToText(dnp3.KeepAliveInterval); } set { WriteNumber(value, 1, 65535, v => dnp3.KeepAliveInterval = v, dnp3); } }

        public string MasterTCPPort { get { return ToText(dnp3.MasterTCPPort); } set { WriteNumber(value, 1, 65535, v => dnp3.MasterTCPPort = v, dnp3); } }

        public string UnsolicitedMasterUDPPort { get { return ToText(dnp3.UnsolicitedMasterUDPPort); } set { WriteNumber(value, 1, 65535, v => dnp3.UnsolicitedMasterUDPPort = v, dnp3); } }

        public string InitialUnsolicitedMasterUDPPort { get { return ToText(dnp3.InitialUnsolicitedMasterUDPPort); } set { WriteNumber(value, 1, 65535, v => dnp3.InitialUnsolicitedMasterUDPPort = v, dnp3); } }

        public override void UpdateDataObjects()
        {
            // Each of the four objects is looked up and, when missing, created and added to the
            // configuration, so none of the fields is null after this method.
            tcpip = DeviceInfo.Instance.FindObject<TCPIPObject>(SuperTDBConstants.GUID_TCPIP);
            if (tcpip == null)
            {
                tcpip = new TCPIPObject(1);
                DeviceInfo.Instance.AddObject(tcpip);
            }

            link = DeviceInfo.Instance.FindObject<EthernetLinkObject>(SuperTDBConstants.GUID_EthernetLink);
            if (link == null)
            {
                link = new EthernetLinkObject(1);
                DeviceInfo.Instance.AddObject(link);
            }

            dnp3 = DeviceInfo.Instance.FindObject<DNP3OverIPObject>(DNP3OverIPObject.ClassId);
            if (dnp3 == null)
            {
                dnp3 = new DNP3OverIPObject();
                DeviceInfo.Instance.AddObject(dnp3);
            }

            // This one is looked up by GUID and 0xFFFF with an 'as' cast, so an object of another
            // type found there also leads to a new one being added.
            misc = DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_MiscellaneousConfig2, 0xFFFF) as MiscellaneousConfiguration2;
            if (misc == null)
            {
                misc = new MiscellaneousConfiguration2();
                DeviceInfo.Instance.AddObject(misc);
            }

            // An empty property name tells bindings that every property may have changed.
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Fills an empty subnet mask with the default mask of the IP address's class (A: 255.0.0.0,
        /// B: 255.255.0.0, C: 255.255.255.0).
        /// </summary>
        public void AutoGenerateSubMask()
        {
            IPAddress address;
            // The mask is left alone when the address does not parse or is the unset address, or
            // when a mask other than empty or the unset address is already there.
            if (!System.Net.IPAddress.TryParse(tcpip.IPAddress, out address) || tcpip.IPAddress == EmptyAddress
                || (!string.IsNullOrEmpty(tcpip.SubnetMask) && tcpip.SubnetMask != EmptyAddress))
            {
                return;
            }

            byte first = address.GetAddressBytes()[0];
            string mask = first < 128 ? "255.0.0.0" : first < 192 ? "255.255.0.0" : first < 224 ? "255.255.255.0" : null;
            if (mask != null)
            {
                // Goes through the property setter, so the mask is validated, stored and marked as
                // edited like a typed one.
                SubnetMask = mask;
            }
        }

        private void DownloadSettings()
        {
            // These direct writes to the controller bypass Write, so the out-of-sync flag is
            // raised by hand below.
            ConnectedController.Instance.EthernetIPAddress = IPAddress;
            ConnectedController.Instance.EthernetSubnetMask = SubnetMask;
            ConnectedController.Instance.EthernetGatewayAddress = GatewayAddress;
            OnPropertyChanged(nameof(IsSettingsOutOfSync));
        }

        private void UploadSettings()
        {
            // Each value passes through WriteAddress, so controller text that is not a dotted IPv4
            // address is refused and the project keeps its own value.
            IPAddress = ConnectedController.Instance.EthernetIPAddress;
            SubnetMask = ConnectedController.Instance.EthernetSubnetMask;
            GatewayAddress = ConnectedController.Instance.EthernetGatewayAddress;
        }

        private static void ShowDiagnose()
        {
            // The standard port is selected before the request to show the diagnose window is
            // published.
            CommonDiagnoseFunction.SetCommPortType(DiagnosePortType.PortStd, 0);
            CCWSingleton.Instance.GetCCWBridgeManager().Publish(CCWBridgeManagerConstants.ShowDiagnoseWindow);
        }

        /// <summary>
        /// Records whether the page is on screen.
        /// </summary>
        public void UpdatePageShown(bool shown)
        {
            IsPageShown = shown;
        }

        private static string ToText(ushort value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        private string GetNode(int index)
        {
            return dnp3.MasterNodes[index].ToString(CultureInfo.InvariantCulture);
        }

        private void SetNode(int index, string value)
        {
            // The property name is built from the index, so index 2 raises MasterNode2 and the
            // matching bound field refreshes.
            WriteNumber(value, 0, 65519, v => dnp3.MasterNodes[index] = v, dnp3, "MasterNode" + index);
        }

        private void SetMasterIP(int index, string value)
        {
            // Named the same way as in SetNode, so index 3 raises MasterIP3.
            WriteAddress(value, v => dnp3.MasterIPAddresses[index] = v, dnp3, "MasterIP" + index);
        }

        private void Write<T>(T value, Action<T> apply, CIPObject changed, [CallerMemberName] string propertyName = null, params string[] alsoChanged)
        {
            // The value is applied before the object is marked as edited and before any event, so
            // handlers read the new value.
            apply(value);
            DeviceInfo.Instance.EditedConfiguationChanged(changed);
            OnPropertyChanged(propertyName);
            // A dependent equal to the property itself is skipped, so no event is raised twice.
            foreach (string name in alsoChanged.Where(n => n != propertyName))
            {
                OnPropertyChanged(name);
            }

            // These three are raised after every write, whichever object changed, because they
            // derive from several of them.
            OnPropertyChanged(nameof(EtherNetIPPortStatus));
            OnPropertyChanged(nameof(ModbusTcpServerStatus));
            OnPropertyChanged(nameof(IsSettingsOutOfSync));
        }

        /// <summary>
        /// Writes a dotted IPv4 address; other text is refused (the property keeps its value).
        /// </summary>
        private void WriteAddress(string value, Action<string> apply, CIPObject changed, [CallerMemberName] string propertyName = null)
        {
            IPAddress address;
            string text = string.IsNullOrWhiteSpace(value) ? EmptyAddress : value.Trim();
            if (TryParseAddress(text, out address))
            {
                Write(address.ToString(), apply, changed, propertyName);
            }
            else
            {
                // Refused text is not stored, and raising the event makes the view read the old
                // value back.
                OnPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Reads a dotted IPv4 address of four decimal octets (a leading zero does not make an octet octal).
        /// </summary>
        internal static bool TryParseAddress(string text, out IPAddress address)
        {
            string[] parts = text.Split('.');
            var octets = new byte[4];
            bool valid = parts.Length == 4;
            for (int i = 0; valid && i < 4; i++)
            {
                // NumberStyles.None allows digits only, so signs, spaces and empty parts fail.
                // "256" fails because it is too big for a byte, and "1.2.3" fails for having three
                // parts. The first failure stops the loop.
                valid = byte.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out octets[i]);
            }

            address = valid ? new IPAddress(octets) : null;
            return valid;
        }

        /// <summary>
        /// Writes a whole number in [min, max]; other text is refused (the property keeps its value).
        /// </summary>
        private void WriteNumber(string value, int min, int max, Action<ushort> apply, CIPObject changed, [CallerMemberName] string propertyName = null)
        {
            int number;
            // Digits only, so "-5", " 5" and "1,000" fail, as does text too big for an int;
            // "70000" parses but fails a maximum of 65535.
            if (int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out number) && number >= min && number <= max)
            {
                // The range check keeps every accepted number within ushort, because no caller
                // passes a maximum above 65535.
                Write((ushort)number, apply, changed, propertyName);
            }
            else
            {
                OnPropertyChanged(propertyName);
            }
        }
    }
}
