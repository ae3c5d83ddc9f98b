/*
 * Drives the diagnose tool window through its view models against the shared connected-controller
 * singleton, the static port selection in CommonDiagnoseFunction and the bridge manager's event
 * bus. The constructor brings the controller online with a card, no port drivers, no faults and no
 * project images, resets the port selection and loads a Micro850 project. Each test seeds driver
 * names, counters, images or fault records on the controller before building a page, because the
 * pages read that state as they are built or refreshed. The controller page is built by the
 * ControllerPage helper from the feature view models. Dispose clears the drivers and resets the
 * port selection again.
 */
namespace Micro800Tests
{
    using System;
    using System.IO;
    using System.Threading;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.General;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.RTC;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SDCard;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Startup;
    using TorvaZa.GarriTia.InfoModelBase;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using Xunit;

    /// <summary>
    /// Issue 4: the diagnose tool window, through the view models its page creators build: network counters,
    /// the diagnosed port, controller diagnostics and the two fault pages.
    /// </summary>
    [Collection("DeviceInfo")]
    public class DiagnoseToolWindowTests : IDisposable
    {
        /// <summary>
        /// The embedded serial and Ethernet channels are the channels that Port1 and PortStd
        /// resolve to in the theory below.
        /// </summary>
        private const ushort SerialChannel = PPICDConstants.COMMSChannelID_EMBD_SERIAL_1;
        private const ushort EthernetChannel = PPICDConstants.COMMSChannelID_EMBD_ENET_1;
        private readonly ConnectedController controller = ConnectedController.Instance;

        public DiagnoseToolWindowTests()
        {
            controller.IsOnline = true;
            controller.IsMemoryCardPresent = true;
            controller.PortDrivers.Clear();
            // Faults, the catalog and both project images are cleared in the constructor, so each
            // test starts with no fault and no image.
            controller.ClearFaults();
            controller.CatalogID = "Micro850-24QWB";
            controller.Project = null;
            controller.MemoryCardProject = null;
            // CommonDiagnoseFunction keeps the selected port in static state, so it is reset
            // before and after each test.
            CommonDiagnoseFunction.Reset();
            Project.Load("Micro850-24QWB");
        }

        public void Dispose()
        {
            controller.IsOnline = false;
            controller.IsMemoryCardPresent = false;
            controller.PortDrivers.Clear();
            CommonDiagnoseFunction.Reset();
        }

        [Fact]
        public void NetworkPageShowsTheCountersOfTheSerialDriverAndResetsThem()
        {
            // Driver names are keyed by channel; the ModbusRTU name picks the Modbus RTU panel and
            // its label.
            controller.PortDrivers[SerialChannel] = "ModbusRTU";
            controller.GetCounters(SerialChannel)["frameRev"] = 7;
            // Port1 selects the embedded serial channel before the page is built, so the page
            // opens on the serial driver.
            CommonDiagnoseFunction.SetCommPortType(DiagnosePortType.Port1, PPICDConstants.COMMSChannelID_INVALID);
            var page = new NetworkDiagnoseViewModel();

            Assert.IsType<ModbusRTUDiagnoseViewModel>(page.PortViewModel);
            Assert.Equal(7u, page.PortViewModel["frameRev"]);
            Assert.Equal("Modbus RTU", page.SerialDriverText);

            // Resetting goes through to the controller's counters and is reflected in the panel,
            // so both read 0 afterwards.
            page.ResetCounters();

            Assert.Equal(0u, controller.GetCounters(SerialChannel)["frameRev"]);
            Assert.Equal(0u, page.PortViewModel["frameRev"]);
        }

        [Theory]
        [InlineData(0, typeof(EthernetDiagnoseViewModel))]
        [InlineData(1, typeof(SocketCounterViewModel))]
        [InlineData(2, typeof(DNP3DiagnoseViewModel))]
        public void NetworkPageSwapsThePanelForTheEthernetProtocol(int protocol, Type panel)
        {
            CommonDiagnoseFunction.SetCommPortType(DiagnosePortType.Port1, PPICDConstants.COMMSChannelID_INVALID);
            var page = new NetworkDiagnoseViewModel();
            int swaps = 0;
            page.PortViewModelChanged += (sender, e) => swaps++;

            // Comm port index 1 switches to the Ethernet port (PortStd); the protocol index 0, 1
            // or 2 then picks the Ethernet, socket or DNP3 panel, all on the Ethernet channel.
            page.ChangeCommPortTypeIndex(1);
            page.ChangeProtocolTypeIndex(protocol);

            Assert.IsType(panel, page.PortViewModel);
            Assert.Equal(EthernetChannel, page.PortViewModel.Channel);
            Assert.Equal(DiagnosePortType.PortStd, CommonDiagnoseFunction.GetCommPortType());
            Assert.True(swaps >= 1);
        }

        [Fact]
        public void NetworkPageListsPlugInPortsAndShowsTheDeviceNetScanner()
        {
            // Slot channel MIN+2 is shown as Slot 3 and stored as selected slot 2, so display
            // numbers count from one and stored slots from zero.
            const ushort slotChannel = PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN + 2;
            controller.PortDrivers[slotChannel] = "DeviceNet";
            // A counter value of 2 for node5 is read as a faulted node, and a baudRate of 500 is
            // shown as 500 kbps.
            controller.GetCounters(slotChannel)["node5"] = 2;
            controller.GetCounters(slotChannel)["baudRate"] = 500;
            var page = new NetworkDiagnoseViewModel();

            // Port type index 1 is the first plug-in entry in SerialPortTypeItems.
            page.ChangePortTypeIndex(1);

            var scanner = Assert.IsType<DeviceNetDiagnoseViewModel>(page.PortViewModel);
            Assert.Equal("Plug-in Slot 3 DeviceNet", page.SerialPortTypeItems[1]);
            Assert.Equal(2, CommonDiagnoseFunction.GetSelectedSlot());
            Assert.Equal(3, scanner.SlotNumber);
            Assert.Equal("500 kbps", scanner.BaudRate);
            Assert.Equal(DeviceNetDiagnoseViewModel.NodeStatus.Fault, scanner.Nodes[5].Status);
            Assert.True(scanner.HasFaultedNodes);
        }

        [Fact]
        public void NetworkPageOffersAndDiagnosesTheSerialPortOfTheFirstSlot()
        {
            // A DF1 driver in the project on the first slot channel makes that slot offered as a
            // serial port.
            Project.Load("Micro850-24QWB", new DF1ComDriverObject(PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN));
            var page = new NetworkDiagnoseViewModel();

            page.ChangePortTypeIndex(1);

            Assert.Equal("Plug-in Slot 1 Serial Port", page.SerialPortTypeItems[1]);
            Assert.Equal(PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN, CommonDiagnoseFunction.GetChannelId());
        }

        [Fact]
        public void NetworkPageReadsTheCountersAgainWhileItIsVisible()
        {
            var page = new NetworkDiagnoseViewModel();
            // Polling starts before the counter changes, so only a later read can pick up 42; the
            // loop waits up to 30 times 100 ms, about three seconds.
            page.SetPolling(true);
            try
            {
                controller.GetCounters(SerialChannel)["packageRev"] = 42;
                for (int wait = 0; wait < 30 && page.PortViewModel["packageRev"] != 42; wait++)
                {
                    Thread.Sleep(100);
                }
            }
            finally
            {
                // CleanUp is in finally, so it runs even if the wait throws.
                page.CleanUp();
            }

            Assert.Equal(42u, page.PortViewModel["packageRev"]);
        }

        [Theory]
        [InlineData(DiagnosePortType.PortStd, 3, PPICDConstants.COMMSChannelID_EMBD_ENET_1, PPICDConstants.COMMSChannelID_INVALID, true)]
        [InlineData(DiagnosePortType.Port1, 3, PPICDConstants.COMMSChannelID_EMBD_SERIAL_1, PPICDConstants.COMMSChannelID_INVALID, false)]
        [InlineData(DiagnosePortType.Port0, 3, PPICDConstants.COMMSChannelID_UNIV_SLOT_MIN + 3, 3, false)]
        [InlineData(DiagnosePortType.PortController, 3, PPICDConstants.COMMSChannelID_INVALID, PPICDConstants.COMMSChannelID_INVALID, false)]
        public void CommonDiagnoseFunctionGivesThePortChannelSlotAndDriverFamily(DiagnosePortType port, int slot, int channel, int selectedSlot, bool ethernet)
        {
            // Resetting to PortStd first makes every row start from the same selection.
            CommonDiagnoseFunction.SetCommPortType(DiagnosePortType.PortStd, PPICDConstants.COMMSChannelID_INVALID);

            // Only Port0 keeps the slot: slot 3 gives channel MIN+3 and selected slot 3, while
            // PortController yields the invalid channel and slot.
            CommonDiagnoseFunction.SetCommPortType(port, (ushort)slot);

            Assert.Equal(channel, CommonDiagnoseFunction.GetChannelId());
            Assert.Equal(selectedSlot, CommonDiagnoseFunction.GetSelectedSlot());
            Assert.Equal(ethernet, CommonDiagnoseFunction.IsEthernetDriver);
        }

        [Fact]
        public void ClosingTheProjectResetsWhatIsDiagnosed()
        {
            ICCWBridgeManager bridge = CCWSingleton.Instance.GetCCWBridgeManager();
            // Reset is subscribed only for this test and unsubscribed in finally, so the shared
            // bridge does not keep calling it in later tests.
            bridge.Subscribe(CCWBridgeManagerConstants.CCWProjectClosed, CommonDiagnoseFunction.Reset);
            CommonDiagnoseFunction.SetCommPortType(DiagnosePortType.Port0, 2);
            try
            {
                bridge.Publish(CCWBridgeManagerConstants.CCWProjectClosed);
            }
            finally
            {
                bridge.Unsubscribe(CCWBridgeManagerConstants.CCWProjectClosed, CommonDiagnoseFunction.Reset);
            }

            // After the close event, Reset selects PortController and clears the slot.
            Assert.Equal(DiagnosePortType.PortController, CommonDiagnoseFunction.GetCommPortType());
            Assert.Equal(PPICDConstants.COMMSChannelID_INVALID, CommonDiagnoseFunction.GetSelectedSlot());
        }

        [Fact]
        public void ControllerPageComparesTheProjectWithTheControllerAndTheMemoryCard()
        {
            // The project config, controller image and card image differ on purpose: run-mode
            // power-up is on in the project and card but off in the controller image, the card's
            // catalog differs and the two passwords differ.
            controller.Project = new ProjectImage { CatalogID = "Micro850-24QWB", ProjectVersion = "21.011", Password = "a" };
            controller.MemoryCardProject = new ProjectImage { CatalogID = "Micro820-20QWB", PowerUpInRunMode = true, Password = "b" };
            Project.Load("Micro850-24QWB", new StartupConfigObject { PowerUpInRunMode = true });

            ControllerDiagnosticViewModel page = ControllerPage();

            Assert.Equal("Run", page.ModeBehavior.Project);
            Assert.Equal("Program", page.ModeBehavior.Controller);
            Assert.Equal("Run", page.ModeBehavior.MemoryModule);
            // The mode row warns because its three columns disagree; the version row does not
            // warn.
            Assert.True(page.ModeBehavior.HasWarning);
            Assert.False(page.ProjectVersion.HasWarning);
            Assert.Contains("not compatible", page.CompatibilityText);
            Assert.Contains("differs", page.PasswordText);
            // Both modules are listed because the controller is online with a card present.
            Assert.Equal(new[] { "Controller", "Memory Module" }, page.OnlineModules);
            page.CleanUp();
        }

        [Fact]
        public void ControllerPageFollowsAChangeOfTheConfiguration()
        {
            ControllerDiagnosticViewModel page = ControllerPage();
            // A separate StartupViewModel edits the same project configuration, and the page's
            // Project column follows the change.
            var startup = new StartupViewModel();
            startup.UpdateDataObjects();

            startup.FaultOverride = true;

            Assert.Equal("Enabled", page.FaultOverride.Project);
            page.CleanUp();
        }

        [Fact]
        public void ControllerPageOfflineShowsTheProjectWithoutWarnings()
        {
            // Offline the page still shows the project, but the controller column is null and no
            // warning or compatibility text appears.
            controller.IsOnline = false;
            controller.Project = new ProjectImage { CatalogID = "Micro850-24QWB", PowerUpInRunMode = true };

            ControllerDiagnosticViewModel page = ControllerPage();

            Assert.Equal("Micro850-24QWB", page.CatalogID);
            Assert.Null(page.ModeBehavior.Controller);
            Assert.False(page.ModeBehavior.HasWarning);
            Assert.Equal(string.Empty, page.CompatibilityText);
            page.CleanUp();
        }

        [Fact]
        public void FaultPageShowsTheFaultSavesTheLogAndClearsTheFault()
        {
            // 0xF0A is shown as eight upper-case hex digits, 0x00000F0A.
            controller.MajorFaultCode = 0xF0A;
            controller.MajorFaultDescription = "Watchdog timeout";
            controller.FaultLog.Add(new FaultRecord(new DateTime(2030, 1, 2, 3, 4, 5), 0xF0A, "Watchdog timeout", true, "Prog1"));
            var page = new FaultDiagnosticViewModel();
            // The log is saved before the fault is cleared, so the file still holds the fault; the
            // temp file is deleted before the asserts run.
            page.FileName = Path.GetTempFileName();

            Assert.Equal("Faulted", page.FaultStatus);
            Assert.Equal("0x00000F0A", page.FaultCode);
            page.SaveFaultLogToFile();
            page.ClearFaultCommand.Execute(null);

            string log = File.ReadAllText(page.FileName);
            File.Delete(page.FileName);
            Assert.Contains("Watchdog timeout", log);
            Assert.Contains("2030-01-02 03:04:05", log);
            // Clearing resets the controller's major fault code to 0 and the status to No Fault.
            Assert.Equal(0, controller.MajorFaultCode);
            Assert.Equal("No Fault", page.FaultStatus);
        }

        [Fact]
        public void FaultLogListSplitsTheFaultsNavigatesToTheProgramAndClears()
        {
            // The fourth FaultRecord argument sorts records into hard and non-hard faults, so each
            // list holds one record.
            controller.FaultLog.Add(new FaultRecord(DateTime.Now, 1, "Overflow", false, "Prog1"));
            controller.FaultLog.Add(new FaultRecord(DateTime.Now, 2, "Watchdog", true, "Prog2"));
            var page = new FaultLogListViewModel();

            // Navigating puts the fault's program name into the bridge's NavigateToPou value.
            page.NavigateToPouPage(page.HardFaults[0]);

            Assert.Equal("Overflow", Assert.Single(page.NonHardFaults).Description);
            Assert.Equal("0x00000002", Assert.Single(page.HardFaults).FaultCodeText);
            Assert.Equal("Prog2", CCWSingleton.Instance.GetCCWBridgeManager().GetValue(CCWBridgeManagerConstants.NavigateToPou));
            // Clearing empties the page lists and the controller's fault log.
            page.ClearFaultCommand.Execute(null);
            Assert.Empty(page.NonHardFaults);
            Assert.Empty(controller.FaultLog);
        }

        /// <summary>
        /// What ControllerDiagnosticPageCreator.GenerateDiagnosticVm builds from the feature page view models.
        /// </summary>
        private static ControllerDiagnosticViewModel ControllerPage()
        {
            // InitializeEvents hooks the page to the feature view models, which lets a
            // configuration change reach it, and SetOnlineModuleList fills OnlineModules from the
            // controller and card state.
            var general = new GeneralViewModel(ControllerPresenter.Instance);
            var page = new ControllerDiagnosticViewModel(new SDCardViewModel(), new StartupViewModel(), general, new RealTimeClockViewModel(), null);
            page.InitializeEvents();
            page.SetOnlineModuleList();
            return page;
        }
    }
}
