/*
 * Tests SerialPortViewModel against a project that holds a serial port on channel 2 at 38400 baud
 * and a Modbus serial link on the same channel. The constructor subscribes to
 * EditedConfigurationChanged and records each sender, so a test can check which objects a page
 * wrote and that refused or unchanged values wrote nothing. xUnit calls Dispose after each test,
 * which removes the handler from the shared DeviceInfo. Page builds the view model and binds it to
 * its channel's objects in two steps.
 */
namespace Micro800Tests
{
    using System;
    using System.Collections.Generic;
    using ISaGRAF.Acf.Control;
    using ISaGRAF.Workbench.Aam.Dictionary;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel;
    using TorvaZa.GarriTia.InfoModelBase;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using Xunit;

    [Collection("DeviceInfo")]
    public class SerialPortPagesTests : IDisposable
    {
        private readonly SerialPortObject port = new SerialPortObject(2) { BaudRate = 38400 };
        private readonly ModbusSerialLinkObject modbus = new ModbusSerialLinkObject(2);
        /// <summary>
        /// The sender of each edit, in order; an empty list means the page wrote nothing.
        /// </summary>
        private readonly List<object> edited = new List<object>();

        public SerialPortPagesTests()
        {
            Project.Load("Micro850-24QWB", port, modbus);
            DeviceInfo.Instance.EditedConfigurationChanged += OnEdited;
        }

        public void Dispose()
        {
            DeviceInfo.Instance.EditedConfigurationChanged -= OnEdited;
        }

        [Fact]
        public void EmbeddedPageShowsAndWritesTheChannelsSettings()
        {
            SerialPortViewModel page = Page(2);
            Assert.Equal(38400u, page.BaudRate);
            page.Driver = SerialPortObject.eComDriver.ModbusRTU;
            page.ModbusRole = ModbusSerialLinkObject.eModbusRole.Slave;
            page.UnitAddress = 17;
            page.AppendChar1 = 0x1B;
            page.StationAddress = 12;
            page.NodeAddress = 1000;
            Assert.Equal(SerialPortObject.eComDriver.ModbusRTU, port.ComDriver);
            Assert.Equal(ModbusSerialLinkObject.eModbusRole.Slave, modbus.Role);
            Assert.Equal(17, modbus.UnitAddress);
            // Only the port and Modbus link were loaded, yet the ASCII, DF1 and DNP3 objects for
            // instance 2 are found here holding the page's values.
            Assert.Equal(0x1B, DeviceInfo.Instance.FindObject<ASCIIComDriverObject>(o => o.Instance == 2).AppendChar1);
            Assert.Equal(12, DeviceInfo.Instance.FindObject<DF1ComDriverObject>(o => o.Instance == 2).StationAddress);
            Assert.Equal(1000, DeviceInfo.Instance.FindObject<DNP3SerialLinkObject>(o => o.Instance == 2).NodeAddress);
            Assert.Contains(modbus, edited);
        }

        [Fact]
        public void PlugInPageWorksOnTheChannelOfItsSlot()
        {
            SerialPortViewModel page = Page(6);
            page.BaudRate = 9600;
            // Channel 6 writes to its own port object, and the embedded port on channel 2 keeps
            // 38400.
            Assert.Equal(38400u, port.BaudRate);
            Assert.Equal(9600u, DeviceInfo.Instance.FindObject<SerialPortObject>(o => o.Instance == 6).BaudRate);
            Assert.False(page.IsEmbeddedPort);
        }

        [Fact]
        public void NavigationRecordsTheStoreAndForwardField()
        {
            SerialPortViewModel page = Page(2);
            page.NavigateToSaFcv("PriorityHigh");
            Assert.Equal("PriorityHigh", page.NavigationTarget);
            // Recording a navigation target writes nothing to the configuration.
            Assert.Empty(edited);
        }

        [Fact]
        public void DiagnoseButtonAsksTheHostForTheDiagnoseWindowOfThePort()
        {
            int asked = 0;
            Action show = () => asked++;
            CCWSingleton.Instance.GetCCWBridgeManager().Subscribe(CCWBridgeManagerConstants.ShowDiagnoseWindow, show);
            try
            {
                SerialPortViewModel page = Page(6);
                page.Driver = SerialPortObject.eComDriver.DNP3Serial;
                page.ShowDiagnoseCommand.Execute(null);
            }
            finally
            {
                // The handler comes off the shared bridge even if a step above throws.
                CCWSingleton.Instance.GetCCWBridgeManager().Unsubscribe(CCWBridgeManagerConstants.ShowDiagnoseWindow, show);
            }

            Assert.Equal(1, asked);
            // For channel 6 with the DNP3 serial driver, the diagnose functions report Port0,
            // channel 6 and a DNP3 slave.
            Assert.Equal(DiagnosePortType.Port0, CommonDiagnoseFunction.GetCommPortType());
            Assert.Equal(6, CommonDiagnoseFunction.GetChannelId());
            Assert.True(CommonDiagnoseFunction.IsDNP3Slave);
        }

        [Fact]
        public void VariableButtonPutsThePickedVariable()
        {
            ICCWBridgeManager bridge = CCWSingleton.Instance.GetCCWBridgeManager();
            bridge.SetValue(CCWBridgeManagerConstants.Resource, new AcfResource("Prog"));
            // The page looks up the selector on the bridge under the IWbVariableSelectorManager
            // type name, and the scripted selector answers with the variable SafTable.
            bridge.SetValue(typeof(IWbVariableSelectorManager).FullName, new ScriptedVariableSelector { Pick = new AcfVariable("SafTable", AcfStandardDataType.INT) });
            SerialPortViewModel page = Page(2);
            page.SelectStoreAndForwardVariableCommand.Execute(null);
            Assert.Equal("SafTable", DeviceInfo.Instance.FindObject<DF1ComDriverObject>(o => o.Instance == 2).StoreAndForwardVariable);
        }

        [Fact]
        public void UndoRedoShowsTheRestoredSettings()
        {
            SerialPortViewModel page = Page(2);
            var changed = new List<string>();
            page.PropertyChanged += (s, e) =>
            {
                changed.Add(e.PropertyName);
                // An empty property name is the INotifyPropertyChanged signal that every property
                // changed, which the refresh raises.
                if (e.PropertyName.Length == 0)
                {
                    page.DF1Media = 1; // as the page's DF1 mode handler writes its list's default back
                }
            };
            Project.Load("Micro850-24QWB", new SerialPortObject(2) { BaudRate = 1200 });
            page.UpdateDataObjects();
            Assert.Equal(1200u, page.BaudRate);
            // The write made inside the refresh notification does not stick, so DF1Media reads 0
            // afterwards.
            Assert.Equal(0, page.DF1Media);
            Assert.Contains(string.Empty, changed);
        }

        [Theory]
        [InlineData(nameof(SerialPortViewModel.StationAddress), 255)]
        [InlineData(nameof(SerialPortViewModel.UnitAddress), 0)]
        [InlineData(nameof(SerialPortViewModel.UnitAddress), 248)]
        [InlineData(nameof(SerialPortViewModel.NodeAddress), 65520)]
        [InlineData(nameof(SerialPortViewModel.DF1Media), -1)]
        public void OutOfRangeNumbersAreRefused(string property, int value)
        {
            SerialPortViewModel page = Page(2);
            var info = typeof(SerialPortViewModel).GetProperty(property);
            object before = info.GetValue(page);
            // The int is converted to the property's own type so that reflection can assign it;
            // the property keeps its earlier value and nothing is marked edited.
            info.SetValue(page, Convert.ChangeType(value, info.PropertyType));
            Assert.Equal(before, info.GetValue(page));
            Assert.Empty(edited);
        }

        [Fact]
        public void AnUnchangedValueDoesNotMarkTheConfigurationEdited()
        {
            SerialPortViewModel page = Page(2);
            // Both values equal what is already stored, so no edit event is raised.
            page.BaudRate = 38400;
            page.ModbusRole = modbus.Role;
            Assert.Empty(edited);
        }

        private static SerialPortViewModel Page(ushort channel)
        {
            // As SerialPortPageCreator builds it.
            var page = new SerialPortViewModel(channel);
            // Binds the page to the CIP objects of its channel, as SerialPortPageCreator does
            // after building it.
            page.SetCIPObjects(channel);
            return page;
        }

        private void OnEdited(object sender, EventArgs e)
        {
            edited.Add(sender);
        }
    }
}
