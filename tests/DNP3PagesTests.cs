/*
 * Tests the DNP3 pages: the slave page with its dialogs, the object mapping page with its
 * validator, and the data-set prototype and descriptor pages. Each test loads a project holding a
 * fresh DNP3SlaveObject, records in edited the sender of every EditedConfigurationChanged event,
 * and puts a scripted dialog service on the bridge under the full name of SDialogService. Pages
 * built without a dialog service report errors through that bridge entry, so tests count
 * dialogs.Errors. The tests set selector.Pick to choose the variable that a selection returns.
 * Many tests reload the project after creating a page and call UpdateDataObjects, as undo and redo
 * do, to check that the page rebinds to the new objects.
 */
namespace Micro800Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using ISaGRAF.Acf.Control;
    using RA.CCW.Micro800.Globalization;
    using RA.CCW.Micro800Validator.DNP3;
    using RA.CCW.UI.Framework.DialogServices;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EditorFramework;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata.DNP3;
    using Xunit;

    [Collection("DeviceInfo")]
    public class DNP3PagesTests : IDisposable
    {
        /// <summary>
        /// The slave the project is loaded with; the tests edit it directly or through the pages
        /// and assert on it.
        /// </summary>
        private readonly DNP3SlaveObject slave = new DNP3SlaveObject();
        /// <summary>
        /// Senders of EditedConfigurationChanged, in order; tests check both their number and that
        /// each sender is the edited object.
        /// </summary>
        private readonly List<object> edited = new List<object>();
        private readonly ScriptedVariableSelector selector = new ScriptedVariableSelector();
        private readonly ScriptedDialogService dialogs = new ScriptedDialogService();

        public DNP3PagesTests()
        {
            Project.Load("Micro850-24QWB", slave);
            DeviceInfo.Instance.EditedConfigurationChanged += OnEdited;
            // The key is the full type name, which is the name under which the pages look up the
            // dialog service.
            CCWSingleton.Instance.GetCCWBridgeManager().SetValue(typeof(SDialogService).FullName, dialogs);
        }

        public void Dispose()
        {
            // DeviceInfo.Instance outlives this test instance, so the handler must be removed or
            // later tests would still add to this list.
            DeviceInfo.Instance.EditedConfigurationChanged -= OnEdited;
        }

        [Fact]
        public void SlavePageShowsAndWritesTheSlaveConfiguration()
        {
            // Set before the page is created, so the assert checks the value the page reads when
            // it is built.
            slave.ApplicationLayer.MaxResponseSize = 1024;
            var page = new DNP3SlaveViewModel();
            Assert.Equal(1024, page.Dnp3ApplicationLayerViewModel.MaxResponseSize);
            page.Dnp3ApplicationLayerViewModel.EnableUnsolicited = true;
            // Unsolicited class 2 is stored at index 1 of ClassUnsolicited and ClassHoldTime, and
            // the value 1 turns into true, as the asserts below check.
            page.Dnp3ApplicationLayerViewModel.Class2Unsolicited = 1;
            page.Dnp3ApplicationLayerViewModel.Class2HoldTime = 30;
            page.Dnp3SecureAuthenticationViewModel.IsSecureAuthenticationEnabled = true;
            page.DNP3UpdateKeyConfigurationViewModel.UpdateKey = "0A1B";
            page.DNP3CAKeyConfigurationViewModel.CAKey = "FF00";
            page.DNP3CriticalFunctionCodeViewModel.FunctionCodes.Single(c => c.Code == 129).IsCritical = true;
            page.DNP3SecureStatisticsConfigurationViewModel.StatisticsClass = 2;
            Assert.True(slave.ApplicationLayer.EnableUnsolicited);
            Assert.True(slave.ApplicationLayer.ClassUnsolicited[1]);
            Assert.Equal(30, slave.ApplicationLayer.ClassHoldTime[1]);
            Assert.True(slave.SecureAuthenticationEnabled);
            Assert.Equal("0A1B", slave.UpdateKey);
            Assert.Equal("FF00", slave.CAKey);
            Assert.Contains((byte)129, slave.CriticalFunctionCodes);
            Assert.Equal(2, slave.SecureStatisticsClass);
            // Every edit event came from the slave itself, so the page writes to the project's
            // object and not to a copy.
            Assert.All(edited, e => Assert.Same(slave, e));
        }

        [Fact]
        public void SlavePageOfAProjectWithoutDNP3GetsADefaultSlave()
        {
            // A project without a DNP3 slave; the first edit on the page is expected to create one
            // in the project, which receives the value 7.
            Project.Load("Micro850-24QWB");
            var page = new DNP3SlaveViewModel();
            page.Dnp3ApplicationLayerViewModel.NumberOfRetries = 7;
            var created = DeviceInfo.Instance.FindObject<DNP3SlaveObject>(o => true);
            Assert.Equal(7, created.ApplicationLayer.NumberOfRetries);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DefaultVariationDialogWritesOnOkOnly(bool ok)
        {
            var page = new DNP3SlaveViewModel();
            // The dialog edits group 30's row, and only Apply writes it: without Apply the slave
            // keeps variation 1.
            var dialog = new DNP3DefaultVariationTableViewModel(page.DNP3DefaultVariationViewModel.ApplicationLayerObject);
            dialog.Rows.Single(r => r.ObjectGroup == 30).Variation = 5;
            if (ok)
            {
                dialog.Apply();
            }

            Assert.Equal(ok ? 5 : 1, slave.ApplicationLayer.DefaultVariations.Single(r => r.ObjectGroup == 30).Variation);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SecureStatisticsDialogWritesOnOkOnly(bool ok)
        {
            var dialog = new DNP3SecureStatisticsTableViewModel();
            // Row 3's threshold goes from 5 to 40 only after Apply.
            dialog.Rows[3].Threshold = 40;
            if (ok)
            {
                dialog.Apply();
            }

            Assert.Equal(ok ? 40u : 5u, slave.StatisticThresholds[3].Threshold);
        }

        [Fact]
        public void UnsolicitedResponseChannelsOfTheSlotsNameTheirPlugInPorts()
        {
            // The three channel names, in order, name plug-in slots 1 to 3.
            Assert.Equal(
                new[] { "Plug-in Serial Port (Slot 1)", "Plug-in Serial Port (Slot 2)", "Plug-in Serial Port (Slot 3)" },
                new[] { PresentationAndUIRes.DNP3ApplicationLayerUnsolicitedChannelEmbeddedSerialPort1, PresentationAndUIRes.DNP3ApplicationLayerUnsolicitedChannelEmbeddedSerialPort2, PresentationAndUIRes.DNP3ApplicationLayerUnsolicitedChannelEmbeddedSerialPort3 });
        }

        [Fact]
        public void UndoRedoShowsTheRestoredSlave()
        {
            var page = new DNP3SlaveViewModel();
            // The restored slave stands for the one undo or redo puts in the project; the page was
            // built before it, and UpdateDataObjects must rebind to it.
            var restored = new DNP3SlaveObject { UpdateKey = "1234" };
            restored.CriticalFunctionCodes.Add(5);
            Project.Load("Micro850-24QWB", restored);
            page.UpdateDataObjects();
            Assert.Equal("1234", page.DNP3UpdateKeyConfigurationViewModel.UpdateKey);
            Assert.True(page.DNP3CriticalFunctionCodeViewModel.FunctionCodes.Single(c => c.Code == 5).IsCritical);
        }

        [Fact]
        public void ClearingACriticalCodeRemovesItAndAnUnchangedValueIsNotAnEdit()
        {
            slave.CriticalFunctionCodes.Add(3);
            var page = new DNP3SlaveViewModel();
            // Writing the current value back must not count as an edit, so edited stays empty.
            page.Dnp3ApplicationLayerViewModel.MaxResponseSize = slave.ApplicationLayer.MaxResponseSize;
            Assert.Empty(edited);
            // Clearing code 3 removes it from the slave and raises exactly one edit event.
            page.DNP3CriticalFunctionCodeViewModel.FunctionCodes.Single(c => c.Code == 3).IsCritical = false;
            Assert.DoesNotContain((byte)3, slave.CriticalFunctionCodes);
            Assert.Single(edited);
        }

        [Fact]
        public void MappingPageAddsThePickedVariableToTheTabsObjectTable()
        {
            DNP3ObjectMappingViewModel page = MappingPage(new DNP3ObjectMapObject());
            // Tab index 3 holds the Analog Input table, whose config ID is 4.
            page.SelectedTabIndex = 3;
            selector.Pick = new AcfVariable("Level", AcfStandardDataType.REAL);
            page.AddCommand.Execute(null);
            // The second add picks the same variable again; the validator refuses a variable
            // already mapped in the table, so only one row exists and one error is shown.
            page.AddCommand.Execute(null);
            DNP3MappingItem item = DeviceInfo.Instance.FindObject<DNP3ObjectMapObject>(o => true).MappingTable.Single();
            // The new row gets config ID 4, the table's object name, its first point name "AI_0"
            // and the picked variable.
            Assert.Equal(new object[] { 4, "Analog Input", "AI_0", "Level" }, new object[] { item.ConfigId, item.ObjectName, item.HmiTag, item.TagName });
            Assert.Same(item, page.Tabs[3].Items.Single());
            Assert.Single(dialogs.Errors);
        }

        [Fact]
        public void MappingPageDeletesTheSelectedRow()
        {
            var map = Map(("Pump", 1, "BI_0"), ("Valve", 1, "BI_1"));
            DNP3ObjectMappingViewModel page = MappingPage(map);
            page.SelectedItem = page.Tabs[0].Items[0];
            // Deletes the row selected on tab 0; the other row of the binary input table remains.
            page.DeleteCommand.Execute(null);
            Assert.Equal("Valve", map.MappingTable.Single().TagName);
            Assert.Single(page.Tabs[0].Items);
        }

        [Fact]
        public void MappingPageExportsAndImportsTheMapping()
        {
            var map = Map(("Pump", 1, "BI_0"), ("Speed", 4, "AI_0"));
            DNP3ObjectMappingViewModel page = MappingPage(map);
            // GetTempFileName creates an empty file, and the scripted dialog returns its path for
            // both the export and the import.
            dialogs.ChosenFile = Path.GetTempFileName();
            page.ExportCommand.Execute(null);
            var other = new DNP3ObjectMapObject();
            Project.Load("Micro850-24QWB", other);
            // The page is rebound to the empty map before the import, so the import must fill the
            // project's new map.
            page.UpdateDataObjects();
            page.ImportCommand.Execute(null);
            // Deleted before the asserts, so the file is removed even when an assert fails.
            File.Delete(dialogs.ChosenFile);
            Assert.Equal(new[] { "Pump", "Speed" }, other.MappingTable.Select(i => i.TagName));
            // Tab 3 shows only "Speed", the analog input; "Pump" belongs to the binary input tab.
            Assert.Single(page.Tabs[3].Items);
        }

        [Fact]
        public void NavigationSelectsTheRowAndShowsItsTab()
        {
            DNP3ObjectMappingViewModel page = MappingPage(Map(("Pump", 1, "BI_0"), ("Speed", 4, "AI_0")));
            // Config ID 4 selects tab index 3, the same pairing as in the add test.
            page.NavigateToMappingItem(4, "Analog Input", "AI_0", "Speed");
            Assert.Equal(3, page.SelectedTabIndex);
            Assert.Equal("Speed", page.SelectedItem.TagName);
        }

        [Theory]
        [InlineData(1, "REAL", "Other", "BI_5")]   // a binary input takes BOOL only
        [InlineData(1, "BOOL", "Pump", "BI_5")]    // the variable is mapped in this table already
        [InlineData(1, "BOOL", "Other", "BI_0")]   // the point name is taken
        [InlineData(9, "BOOL", "Other", "X_0")]    // no such object table
        [InlineData(1, "BOOL", "", "BI_5")]        // no variable
        public void MappingValidatorRefuses(int configId, string dataType, string tagName, string hmiTag)
        {
            // The table the item is checked against holds "Pump" on point "BI_0" of table 1.
            var existing = Map(("Pump", 1, "BI_0")).MappingTable;
            var item = new DNP3MappingItem { ConfigId = configId, DataType = dataType, TagName = tagName, HmiTag = hmiTag };
            string message;
            Assert.False(new DNP3MappingValidator().CanMap(item, existing, out message));
            Assert.NotEmpty(message);
        }

        [Fact]
        public void PrototypeRootAddsAndDeletesPrototypes()
        {
            var map = new DataSetPrototypeMapObject();
            Project.Load("Micro850-24QWB", map);
            var page = new DNP3DataSetPrototypeRootViewModel(map);
            page.AddCommand.Execute(null);
            page.AddCommand.Execute(null);
            // Two adds name the prototypes "Prototype1" and "Prototype2".
            Assert.Equal(new[] { "Prototype1", "Prototype2" }, map.PrototypeTable.Select(p => p.Name));
            page.SelectedItem = page.Items[0];
            page.DeleteCommand.Execute(null);
            // After the first prototype is deleted, the one left keeps Index 2, so indexes are not
            // renumbered.
            Assert.Equal(2, map.PrototypeTable.Single().Index);
        }

        [Fact]
        public void APrototypeThatADescriptorNamesIsNotDeleted()
        {
            var prototypes = new DataSetPrototypeMapObject();
            prototypes.PrototypeTable.Add(new DataSetPrototypeItem(1) { Name = "Meter" });
            var descriptors = new DataSetDescriptorMapObject();
            descriptors.DescriptorTable.Add(new DataSetDescriptorItem(1) { Name = "Feeder" });
            // The PTYP element names the prototype "Meter" in its Variable, which is what protects
            // the prototype from deletion.
            descriptors.DescriptorTable[0].Elements.Add(new DataSetDescriptorElementItem { DescriptorCode = DescriptorCodeEnum.PTYP, Variable = "Meter" });
            Project.Load("Micro850-24QWB", prototypes, descriptors);
            var page = new DNP3DataSetPrototypeRootViewModel(prototypes);
            page.SelectedItem = page.Items[0];
            page.DeleteCommand.Execute(null);
            Assert.Single(prototypes.PrototypeTable);
            // The delete is refused with exactly one error.
            Assert.Single(dialogs.Errors);
        }

        [Fact]
        public void PrototypeEditorRenamesAndEditsTheElements()
        {
            var prototype = new DataSetPrototypeItem(1) { Name = "Meter" };
            DNP3DataSetPrototypeEditorViewModel page = PrototypeEditor(prototype);
            page.Name = "Meter2";
            page.NewElementCode = DescriptorCodeEnum.DAEL;
            page.AddElementCommand.Execute(null);
            page.NewElementCode = DescriptorCodeEnum.NAME;
            page.AddElementCommand.Execute(null);
            page.SelectedElement = page.Elements[0];
            // Deletes the element added first (DAEL), so only NAME remains.
            page.DeleteElementCommand.Execute(null);
            Assert.Equal("Meter2", prototype.Name);
            Assert.Equal(DescriptorCodeEnum.NAME, prototype.Elements.Single().DescriptorCode);
        }

        [Fact]
        public void DescriptorRootOfAProjectWithoutDataSetsAddsADescriptor()
        {
            // With no map, adding a descriptor is expected to create a DataSetDescriptorMapObject
            // in the project with "Descriptor1".
            var page = new DNP3DataSetDescriptorRootViewModel(null);
            page.AddCommand.Execute(null);
            Assert.Equal("Descriptor1", DeviceInfo.Instance.FindObject<DataSetDescriptorMapObject>(m => true).DescriptorTable.Single().Name);
        }

        [Fact]
        public void DescriptorEditorPutsThePickedVariableAndPrototypeOnItsElements()
        {
            var descriptor = new DataSetDescriptorItem(1) { Name = "Feeder" };
            var page = new DNP3DataSetDescriptorViewModel(new DNP3DataSetDescriptorViewModel.ViewModelContext(
                descriptor, new DNP3DataSetValidator(), dialogs, new AcfResource("Prog"), selector, new[] { new DataSetPrototypeItem(1) { Name = "Meter" } }));
            page.NewElementCode = DescriptorCodeEnum.DAEL;
            page.AddElementCommand.Execute(null);
            selector.Pick = new AcfVariable("Voltage", AcfStandardDataType.REAL);
            // Acts on the element just added, so the DAEL element gets "Voltage".
            page.SelectVariableCommand.Execute(null);
            page.NewElementCode = DescriptorCodeEnum.PTYP;
            page.AddElementCommand.Execute(null);
            page.SelectedPrototypeName = "Meter";
            // For the PTYP element the same command uses SelectedPrototypeName instead of the
            // variable selector, and stores "Meter" in the element's Variable.
            page.SelectVariableCommand.Execute(null);
            Assert.Equal(new[] { "Voltage", "Meter" }, descriptor.Elements.Select(e => e.Variable));
        }

        [Fact]
        public void DataSetRootShowsTheRestoredMapAfterUndo()
        {
            // Built with no map; after the reload, UpdateDataObjects must bind to the restored
            // one.
            var page = new DNP3DataSetPrototypeRootViewModel(null);
            var restored = new DataSetPrototypeMapObject();
            restored.PrototypeTable.Add(new DataSetPrototypeItem(4) { Name = "Old" });
            Project.Load("Micro850-24QWB", restored);
            page.UpdateDataObjects();
            page.AddCommand.Execute(null);
            // The restored prototype has Index 4, so the new one gets 5, one past it, rather than
            // 1.
            Assert.Equal(new[] { 4, 5 }, restored.PrototypeTable.Select(p => p.Index));
        }

        [Fact]
        public void DataSetEditorsShowAndEditTheRestoredItemAfterUndo()
        {
            var prototypes = new DataSetPrototypeMapObject();
            prototypes.PrototypeTable.Add(new DataSetPrototypeItem(1) { Name = "Meter" });
            var descriptors = new DataSetDescriptorMapObject();
            descriptors.DescriptorTable.Add(new DataSetDescriptorItem(1) { Name = "Feeder" });
            Project.Load("Micro850-24QWB", prototypes, descriptors);
            DNP3DataSetPrototypeEditorViewModel prototypePage = PrototypeEditor(prototypes.PrototypeTable[0]);
            var descriptorPage = new DNP3DataSetDescriptorViewModel(new DNP3DataSetDescriptorViewModel.ViewModelContext(
                descriptors.DescriptorTable[0], new DNP3DataSetValidator(), dialogs, new AcfResource("Prog"), selector, prototypes.PrototypeTable));
            var restoredPrototypes = new DataSetPrototypeMapObject();
            restoredPrototypes.PrototypeTable.Add(new DataSetPrototypeItem(1) { Name = "Meter" });
            restoredPrototypes.PrototypeTable[0].Elements.Add(new DataSetPrototypeElementItem { DescriptorCode = DescriptorCodeEnum.DAEL });
            restoredPrototypes.PrototypeTable.Add(new DataSetPrototypeItem(2) { Name = "Gauge" });
            var restoredDescriptors = new DataSetDescriptorMapObject();
            restoredDescriptors.DescriptorTable.Add(new DataSetDescriptorItem(1) { Name = "Feeder" });
            // Both editors were built on the first project's items; this reload replaces them with
            // fresh objects of the same indexes.
            Project.Load("Micro850-24QWB", restoredPrototypes, restoredDescriptors);

            prototypePage.UpdateDataObjects();
            descriptorPage.UpdateDataObjects();
            prototypePage.Name = "Meter2";
            descriptorPage.Name = "Feeder2";

            // The prototype page now shows the DAEL element that only the restored prototype has.
            Assert.Equal(DescriptorCodeEnum.DAEL, prototypePage.Elements.Single().DescriptorCode);
            Assert.Equal("Meter2", restoredPrototypes.PrototypeTable[0].Name);
            Assert.Equal("Feeder2", restoredDescriptors.DescriptorTable[0].Name);
            // The descriptor page lists the restored prototypes, including the rename made above.
            Assert.Equal(new[] { "Meter2", "Gauge" }, descriptorPage.PrototypeNames);
        }

        /// <summary>
        /// Refused names: empty, starting with a digit, holding a space, 33 characters long, and
        /// "other", which matches the existing "Other" when case is ignored.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("1Meter")]
        [InlineData("Meter Two")]
        [InlineData("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefg")]
        [InlineData("other")]
        public void DataSetNamesTheValidatorRefusesAreNotTaken(string name)
        {
            var prototypes = new DataSetPrototypeMapObject();
            var prototype = new DataSetPrototypeItem(1) { Name = "Meter" };
            prototypes.PrototypeTable.Add(prototype);
            prototypes.PrototypeTable.Add(new DataSetPrototypeItem(2) { Name = "Other" });
            Project.Load("Micro850-24QWB", prototypes);
            DNP3DataSetPrototypeEditorViewModel page = PrototypeEditor(prototype);
            page.Name = name;
            // A refused name leaves the prototype unchanged and shows one error.
            Assert.Equal("Meter", prototype.Name);
            Assert.Single(dialogs.Errors);
        }

        [Theory]
        [InlineData(DescriptorCodeEnum.NAME, true, true)]    // NAME only once
        [InlineData(DescriptorCodeEnum.ID, true, false)]     // a prototype has no ID
        [InlineData(DescriptorCodeEnum.UUID, false, false)]  // a descriptor has no UUID
        public void ElementsTheValidatorRefusesAreNotAdded(DescriptorCodeEnum code, bool prototype, bool nameFirst)
        {
            string message;
            // Only in the NAME case is a NAME element already present.
            var present = nameFirst ? new[] { DescriptorCodeEnum.NAME } : new DescriptorCodeEnum[0];
            Assert.False(new DNP3DataSetValidator().CanAddElement(code, present, prototype, out message));
            Assert.NotEmpty(message);
        }

        private DNP3DataSetPrototypeEditorViewModel PrototypeEditor(DataSetPrototypeItem prototype)
        {
            // As DNP3DataSetPrototypePageCreator builds it outside the IDE: no global dialog service, the host's is on the bridge.
            return new DNP3DataSetPrototypeEditorViewModel(new DNP3DataSetEditorViewModelBase<IDataSetPrototypeItem, IDataSetPrototypeElementItem>.EditorViewModelContext(
                prototype, new DNP3DataSetValidator(), null, new AcfResource("Prog"), selector));
        }

        private DNP3ObjectMappingViewModel MappingPage(DNP3ObjectMapObject map)
        {
            // The map is loaded into the project before the page is built, so the page works on
            // this map.
            Project.Load("Micro850-24QWB", map);
            // As DNP3ObjectMappingPageCreator builds it outside the IDE: no global dialog service, the host's is on the bridge.
            return new DNP3ObjectMappingViewModel(new DNP3ObjectMappingViewModel.ViewModelContext
            {
                Resource = new AcfResource("Prog"),
                VariableSelectorManager = selector,
                MappingXmlAccessor = new DNP3MappingXmlAccessor(),
                Validator = new DNP3MappingValidator(),
            });
        }

        /// <summary>
        /// Builds a map from rows of tag, config ID and point; each row takes the object table's
        /// name and its first data type, and Single throws for an unknown config ID. For example,
        /// ("Pump", 1, "BI_0") becomes a row of table 1 mapping Pump to point BI_0.
        /// </summary>
        private static DNP3ObjectMapObject Map(params (string Tag, int ConfigId, string Point)[] rows)
        {
            var map = new DNP3ObjectMapObject();
            foreach (var row in rows)
            {
                var type = DNP3ObjectMapObject.ObjectTypes.Single(t => t.ConfigId == row.ConfigId);
                map.MappingTable.Add(new DNP3MappingItem { ConfigId = row.ConfigId, ObjectName = type.Name, HmiTag = row.Point, TagName = row.Tag, DataType = type.DataTypes[0] });
            }

            return map;
        }

        private void OnEdited(object sender, EventArgs e)
        {
            // The sender is kept so the tests can check which object raised each edit.
            edited.Add(sender);
        }
    }
}
