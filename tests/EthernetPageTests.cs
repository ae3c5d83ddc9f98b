/*
 * Drives the Ethernet configuration view model and the simulator's Ethernet view model the way a
 * user would, then checks what reaches the TCP/IP, Ethernet link and DNP3 objects held by the
 * DeviceInfo singleton. Each test starts from a freshly loaded Micro850-24QWB project with the
 * controller offline and a page bound by UpdateDataObjects. The page writes straight through to
 * the loaded objects, so the assertions read those objects rather than the page. A refused input
 * is shown by an earlier value surviving. Tests that go online or subscribe to the bridge put that
 * shared state back in finally blocks.
 */
namespace Micro800Tests
{
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
    using TorvaZa.GarriTia.InfoModelBase;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using Xunit;

    /// <summary>
    /// Issue 17: the Ethernet page (through its view model as EthernetControlCreator builds it) and the simulator page.
    /// </summary>
    [Collection("DeviceInfo")]
    public class EthernetPageTests
    {
        private readonly EthernetControlViewModel page;

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. Forcing
        /// offline first keeps an earlier test's online state from reaching the page, and
        /// UpdateDataObjects must come after the load so the page binds to the new project's
        /// objects.
        /// </summary>
        public EthernetPageTests()
        {
            ConnectedController.Instance.IsOnline = false;
            Project.Load("Micro850-24QWB");
            page = new EthernetControlViewModel();
            page.UpdateDataObjects();
        }

        /// <summary>
        /// This is looked up on each access rather than cached, so after a reload it returns the
        /// new project's object; the undo test relies on that.
        /// </summary>
        private static TCPIPObject TcpIp
        {
            get { return DeviceInfo.Instance.FindObject<TCPIPObject>(SuperTDBConstants.GUID_TCPIP); }
        }

        private static DNP3OverIPObject Dnp3
        {
            get { return DeviceInfo.Instance.FindObject<DNP3OverIPObject>(DNP3OverIPObject.ClassId); }
        }

        [Fact]
        public void StaticAddressSettingsLandInTheConfiguration()
        {
            page.IsStatic = true;
            page.IPAddress = "192.168.1.10";
            page.GatewayAddress = "192.168.1.1";
            page.IsACDEnabled = false;

            Assert.Equal(TCPIPObject.eStartupConfig.Settable, TcpIp.StartupConfig);
            Assert.Equal("192.168.1.10", TcpIp.IPAddress);
            Assert.Equal("192.168.1.1", TcpIp.GatewayAddress);
            Assert.False(TcpIp.IsACDEnabled);
        }

        [Theory]
        [InlineData("192.168.1")]
        [InlineData("300.1.1.1")]
        public void AnAddressThatIsNotADottedIPv4AddressIsRefused(string text)
        {
            page.IPAddress = "10.0.0.5";
            // An address with only three octets and one with an octet above 255 are both refused,
            // so the address written first must survive.
            page.IPAddress = text;

            Assert.Equal("10.0.0.5", TcpIp.IPAddress);
        }

        [Fact]
        public void AnOctetWithALeadingZeroIsReadAsDecimal()
        {
            // Each octet is read as a decimal number, so 010 becomes 10 and not the octal value 8.
            // The simulator page in the next step normalises the same way, writing 001 as 1 and
            // 010 as 10.
            page.IPAddress = "010.1.1.1";
            Assert.Equal("10.1.1.1", TcpIp.IPAddress);

            new SimulatorEthernetControlViewModel().GatewayAddress = "192.168.001.010";
            Assert.Equal("192.168.1.10", TcpIp.GatewayAddress);
        }

        [Theory]
        [InlineData("10.1.2.3", "0.0.0.0", "255.0.0.0")]
        [InlineData("172.16.0.1", "0.0.0.0", "255.255.0.0")]
        [InlineData("192.168.1.1", "0.0.0.0", "255.255.255.0")]
        [InlineData("224.0.0.1", "0.0.0.0", "0.0.0.0")]
        [InlineData("192.168.1.1", "255.255.0.0", "255.255.0.0")]
        public void AnEmptySubnetMaskIsGeneratedFromTheAddressClass(string address, string mask, string expected)
        {
            page.IPAddress = address;
            page.SubnetMask = mask;

            page.AutoGenerateSubMask();

            Assert.Equal(expected, TcpIp.SubnetMask);
        }

        [Fact]
        public void PortSettingsLandInTheLinkObjectAndADisabledPortStopsItsServices()
        {
            // Speed and duplex are editable only while auto negotiation is off and the port is
            // enabled; Half duplex reaches the link object as FullDuplex false.
            page.IsAutoNegotiate = false;
            Assert.True(page.IsSpeedDuplexEditable);
            page.Speed = 10;
            page.Duplex = "Half";

            EthernetLinkObject link = DeviceInfo.Instance.FindObject<EthernetLinkObject>(SuperTDBConstants.GUID_EthernetLink);
            Assert.Equal(10, link.Speed);
            Assert.False(link.FullDuplex);

            page.IsPortDisabled = true;
            Assert.Equal(EthernetLinkObject.eAdminState.Disabled, link.AdminState);
            Assert.False(page.IsSpeedDuplexEditable);
            Assert.Contains("disabled", page.ModbusTcpServerStatus);
            Assert.Contains("disabled", page.EtherNetIPPortStatus);
        }

        /// <summary>
        /// Text from 1 to 3600 is written as a number. Zero, 3601 and non-numeric text are refused,
        /// which leaves the 120 already in place.
        /// </summary>
        [Theory]
        [InlineData("1", 1)]
        [InlineData("3600", 3600)]
        [InlineData("0", 120)]
        [InlineData("3601", 120)]
        [InlineData("ten", 120)]
        public void TheInactivityTimeoutTakesOneToThreeThousandSixHundredSeconds(string text, int expected)
        {
            page.InactivityTimeout = text;

            Assert.Equal(expected, TcpIp.InactivityTimeout);
        }

        [Fact]
        public void SwitchingTheInactivityTimeoutOffAndOnRestoresTheDefault()
        {
            // Switching the timeout off writes 0, and switching it back on writes 120 rather than
            // an earlier value.
            page.IsInactivityTimeoutEnabled = false;
            Assert.Equal(0, TcpIp.InactivityTimeout);

            page.IsInactivityTimeoutEnabled = true;
            Assert.Equal(120, TcpIp.InactivityTimeout);
        }

        [Fact]
        public void DNP3OverIPSettingsLandInTheConfiguration()
        {
            // The master node and master IP setters are numbered, so MasterNode3 and MasterIP4
            // land at index 3 and index 4 of their arrays.
            Assert.True(page.IsDNP3Supported);
            page.IsDNP3OverIPEnabled = true;
            page.SlaveNodeAddress = "12";
            page.IsMasterAddressValidation = true;
            page.MasterNode3 = "7";
            page.IsMasterIPAccessControl = true;
            page.MasterIP4 = "10.0.0.9";
            page.EndPointType = "UDP Only";
            page.LocalUDPPort = "20005";
            page.KeepAliveInterval = "30";

            Assert.True(page.IsDNP3OverIPEnabled);
            Assert.Equal(12, Dnp3.SlaveNodeAddress);
            Assert.Equal(7, Dnp3.MasterNodes[3]);
            Assert.Equal("10.0.0.9", Dnp3.MasterIPAddresses[4]);
            Assert.Equal("UDP Only", Dnp3.EndPointType);
            Assert.Equal(20005, Dnp3.LocalUDPPort);
            Assert.Equal(30, Dnp3.KeepAliveInterval);
        }

        [Theory]
        [InlineData("65520")]
        [InlineData("")]
        public void ANodeAddressOutOfRangeIsRefused(string text)
        {
            // 65520 is out of range and empty text is refused too. The slave address keeps the
            // value the load gave it, and MasterNode0 still shows 0.
            page.SlaveNodeAddress = text;
            page.MasterNode0 = text;

            Assert.Equal(4, Dnp3.SlaveNodeAddress);
            Assert.Equal("0", page.MasterNode0);
        }

        [Fact]
        public void AnUndoShowsTheRefreshedConfiguration()
        {
            page.IPAddress = "10.0.0.5";

            Project.Load("Micro850-24QWB");
            page.UpdateDataObjects();

            Assert.Equal("0.0.0.0", page.IPAddress);
            page.IPAddress = "10.0.0.6";
            Assert.Equal("10.0.0.6", TcpIp.IPAddress);
        }

        [Fact]
        public void DownloadAndUploadBringTheProjectAndTheControllerInLine()
        {
            page.IPAddress = "10.0.0.5";
            ConnectedController controller = ConnectedController.Instance;
            // The controller's values differ from the project's, yet while offline this counts as
            // in sync and Download cannot run.
            controller.EthernetIPAddress = "10.0.0.7";
            controller.EthernetSubnetMask = "255.0.0.0";
            controller.EthernetGatewayAddress = "10.0.0.1";
            Assert.False(page.IsSettingsOutOfSync);
            Assert.False(page.DownloadCommand.CanExecute(null));

            // IsOnline is reset in finally because ConnectedController is a singleton that later
            // tests share.
            controller.IsOnline = true;
            try
            {
                Assert.True(page.IsSettingsOutOfSync);
                // Upload copies the controller's address into the project and Download copies the
                // project's address into the controller; either step leaves the two in sync.
                page.UploadCommand.Execute(null);
                Assert.Equal("10.0.0.7", TcpIp.IPAddress);
                Assert.False(page.IsSettingsOutOfSync);

                page.IPAddress = "10.0.0.8";
                page.DownloadCommand.Execute(null);
                Assert.Equal("10.0.0.8", controller.EthernetIPAddress);
                Assert.False(page.IsSettingsOutOfSync);
            }
            finally
            {
                controller.IsOnline = false;
            }
        }

        [Fact]
        public void DiagnoseAsksTheHostForTheDiagnoseWindowOnTheEthernetPort()
        {
            int shown = 0;
            DiagnosePortType port = DiagnosePortType.PortController;
            // The handler records how often the host was asked and which port type
            // CommonDiagnoseFunction held at that moment, because Reset in the finally block
            // clears that port type afterwards.
            System.Action handler = () =>
            {
                shown++;
                port = CommonDiagnoseFunction.GetCommPortType();
            };
            ICCWBridgeManager bridge = CCWSingleton.Instance.GetCCWBridgeManager();
            bridge.Subscribe(CCWBridgeManagerConstants.ShowDiagnoseWindow, handler);
            try
            {
                page.DiagnoseCommand.Execute(null);
            }
            finally
            {
                bridge.Unsubscribe(CCWBridgeManagerConstants.ShowDiagnoseWindow, handler);
                CommonDiagnoseFunction.Reset();
            }

            Assert.Equal(1, shown);
            Assert.Equal(DiagnosePortType.PortStd, port);
        }

        [Fact]
        public void TheSimulatorPageWritesItsAddressesAndRefusesOthers()
        {
            var simulator = new SimulatorEthernetControlViewModel();
            simulator.IPAddress = "192.168.0.2";
            simulator.SubnetMask = "255.255.255";

            Assert.Equal("192.168.0.2", TcpIp.IPAddress);
            Assert.Equal("0.0.0.0", TcpIp.SubnetMask);
        }
    }
}
