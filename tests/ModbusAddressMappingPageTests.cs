/*
 * Drives ModBusMappingViewModel, and the older WinForms AddressMapForm, against an MB_Server map
 * loaded into the project. The constructor places a resource, ScriptedVariableSelector and
 * ScriptedDialogService on the bridge. The page's Add then takes whichever variable Pick last set,
 * and error messages and file choices go through dialogs. PageWith builds rows the way a user
 * would: pick a variable, run Add, then type the address on the new last row. Checks read
 * map.MappingTable directly, so they show what reaches the project and not only what the page
 * displays. Dispose puts the controller back offline after the test that goes online.
 */
namespace Micro800Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using ISaGRAF.Acf.Control;
    using ISaGRAF.Workbench.Aam.Dictionary;
    using RA.CCW.Micro800Controller;
    using RA.CCW.UI.Framework.DialogServices;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ModBus;
    using TorvaZa.GarriTia.InfoModelBase;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using Xunit;

    [Collection("DeviceInfo")]
    public class ModbusAddressMappingPageTests : IDisposable
    {
        private readonly MB_Server map = new MB_Server();
        private readonly ScriptedVariableSelector selector = new ScriptedVariableSelector();
        private readonly ScriptedDialogService dialogs = new ScriptedDialogService();

        public ModbusAddressMappingPageTests()
        {
            // The map is in the project before any page is built. Tests that add rows directly to
            // MappingTable still get them loaded by Page().
            Project.Load("Micro850-24QWB", map);
            ICCWBridgeManager bridge = CCWSingleton.Instance.GetCCWBridgeManager();
            bridge.SetValue(CCWBridgeManagerConstants.Resource, new AcfResource("Prog"));
            // The selector and dialog service are registered under their interface type names,
            // which is how the page looks them up on the bridge.
            bridge.SetValue(typeof(IWbVariableSelectorManager).FullName, selector);
            bridge.SetValue(typeof(SDialogService).FullName, dialogs);
        }

        public void Dispose()
        {
            ConnectedController.Instance.IsOnline = false;
        }

        [Fact]
        public void AddPutsThePickedVariableInTheMap()
        {
            ModBusMappingViewModel page = Page();
            Pick("Speed", AcfStandardDataType.DINT);
            page.AddCommand.Execute(null);
            // The picked name is stored in the map. The page row shows the DINT type from the
            // pick.
            Assert.Equal("Speed", map.MappingTable.Single().VariableName);
            Assert.Equal("DINT", page.ModbusMappingVariables.Single().DataType);
        }

        [Fact]
        public void TypedAddressIsCompletedAndLandsInTheMap()
        {
            ModBusMappingViewModel page = PageWith(("Speed", AcfStandardDataType.DINT, "4"));
            // Typing only "4" is completed to the table's first address, 400001. A DINT takes two
            // registers, so the row reports "400001 - 400002".
            Assert.Equal("400001", map.MappingTable[0].ModbusAddress);
            Assert.Equal("400001 - 400002", page.ModbusMappingVariables[0].AddressUsed);
        }

        [Fact]
        public void DuplicateCopiesTheRowToTheNextFreeAddress()
        {
            // Speed (DINT) uses 400001-400002 and Count (INT) uses 400003. The copy of Speed needs
            // two free registers, and the first pair is 400004-400005.
            ModBusMappingViewModel page = PageWith(("Speed", AcfStandardDataType.DINT, "400001"), ("Count", AcfStandardDataType.INT, "400003"));
            page.SelectedModbusMappingVariable = page.ModbusMappingVariables[0];
            page.DuplicateCommand.Execute(null);
            Assert.Equal("Speed", map.MappingTable[2].VariableName);
            Assert.Equal("400004", map.MappingTable[2].ModbusAddress);
        }

        [Fact]
        public void DeleteRemovesTheSelectedRows()
        {
            ModBusMappingViewModel page = PageWith(("A", AcfStandardDataType.INT, "400001"), ("B", AcfStandardDataType.INT, "400002"), ("C", AcfStandardDataType.INT, "400003"));
            page.ModbusMappingVariables[2].IsSelected = true;
            // Row 2 is marked selected and row 0 is passed in. Both are removed, leaving only B.
            page.DeleteModbusMapping(page.ModbusMappingVariables[0]);
            Assert.Equal(new[] { "B" }, map.MappingTable.Select(m => m.VariableName));
        }

        [Fact]
        public void DoubleClickReselectsTheVariableAndKeepsTheAddress()
        {
            ModBusMappingViewModel page = PageWith(("A", AcfStandardDataType.INT, "400010"));
            Pick("B", AcfStandardDataType.WORD);
            // Reselecting swaps in the newly picked variable, B, but keeps the row's address of
            // 400010.
            page.ReselectMobusMapping(page.ModbusMappingVariables[0]);
            Assert.Equal("B", map.MappingTable[0].VariableName);
            Assert.Equal("400010", map.MappingTable[0].ModbusAddress);
        }

        [Fact]
        public void ExportThenImportGivesTheSameMap()
        {
            ModBusMappingViewModel page = PageWith(("A", AcfStandardDataType.BOOL, "000001"), ("B", AcfStandardDataType.REAL, "400001"));
            // The temporary file is returned as the chosen path for both export and import.
            dialogs.ChosenFile = Path.GetTempFileName();
            page.ExportCommand.Execute(null);
            var other = new MB_Server();
            // An empty map is loaded and the page refreshed before import, so the imported rows
            // land in that new map.
            Project.Load("Micro850-24QWB", other);
            page.UpdateDataObjects();
            page.ImportCommand.Execute(null);
            File.Delete(dialogs.ChosenFile);
            Assert.Equal(new[] { "A,BOOL,000001", "B,REAL,400001" }, other.MappingTable.Select(m => m.VariableName + "," + m.VariableDataType + "," + m.ModbusAddress));
            Assert.Equal(2, page.ModbusMappingVariables.Count);
        }

        [Fact]
        public void WarningShowsWhileTheEthernetPortIsDisabled()
        {
            var link = new EthernetLinkObject(1) { AdminState = EthernetLinkObject.eAdminState.Disabled };
            Project.Load("Micro850-24QWB", map, link);
            Assert.True(Page().IsModbusTcpServerDisabled);
            // Each Page() call builds a new view model that reads the link's AdminState. Enabling
            // the port clears the warning on the next page.
            link.AdminState = EthernetLinkObject.eAdminState.Enabled;
            Assert.False(Page().IsModbusTcpServerDisabled);
        }

        [Fact]
        public void NavigationSelectsTheRowWithTheAddress()
        {
            ModBusMappingViewModel page = PageWith(("A", AcfStandardDataType.INT, "400001"), ("B", AcfStandardDataType.INT, "400002"));
            // Navigation selects the row whose address matches exactly, here B's 400002.
            page.SelectVariableWithGivenAddress("400002");
            Assert.Equal("B", page.SelectedModbusMappingVariable.VariableName);
        }

        [Fact]
        public void UndoRedoShowsTheRestoredMap()
        {
            ModBusMappingViewModel page = PageWith(("A", AcfStandardDataType.INT, "400001"));
            var restored = new MB_Server();
            Project.Load("Micro850-24QWB", restored);
            // After the refresh the page shows the restored map, which has no rows.
            page.UpdateDataObjects();
            Assert.Empty(page.ModbusMappingVariables);
        }

        [Theory]
        [InlineData("500001")]   // no such table
        [InlineData("400000")]   // offsets start at 1
        [InlineData("000005")]   // a DINT needs registers
        [InlineData("465536")]   // passes the end of the table
        [InlineData("400009")]   // overlaps the INT at 400010
        public void RejectedAddressLeavesTheRowUnchanged(string address)
        {
            ModBusMappingViewModel page = PageWith(("Speed", AcfStandardDataType.DINT, "400001"), ("Count", AcfStandardDataType.INT, "400010"));
            // Typing an address checks it right away. A refused address is reported through
            // dialogs and the map keeps 400001.
            page.ModbusMappingVariables[0].ModbusAddress = address;
            Assert.Equal("400001", map.MappingTable[0].ModbusAddress);
            Assert.NotEmpty(dialogs.Errors);
        }

        [Fact]
        public void OverlappingRowsAreMarked()
        {
            // A is a DINT at 400001, so it also covers 400002, where B sits. A and B are marked as
            // overlapping. C at 400003 is not.
            map.MappingTable.Add(new ModbusServerMapping("A", string.Empty, "DINT", new MBVarInfo(2), "400001", null));
            map.MappingTable.Add(new ModbusServerMapping("B", string.Empty, "INT", new MBVarInfo(1), "400002", null));
            map.MappingTable.Add(new ModbusServerMapping("C", string.Empty, "INT", new MBVarInfo(1), "400003", null));
            Assert.Equal(new[] { true, true, false }, Page().ModbusMappingVariables.Select(v => v.IsAddressOverlapping));
        }

        [Fact]
        public void AnUnsupportedTypeIsRefused()
        {
            ModBusMappingViewModel page = Page();
            // STRING is not a type the map accepts. Add leaves the map empty and reports an error.
            Pick("Text", AcfStandardDataType.STRING);
            page.AddCommand.Execute(null);
            Assert.Empty(map.MappingTable);
            Assert.NotEmpty(dialogs.Errors);
        }

        [Fact]
        public void NothingChangesWhileOnline()
        {
            ModBusMappingViewModel page = PageWith(("A", AcfStandardDataType.INT, "400001"));
            // Going online after the rows exist means add, edit and delete are all refused against
            // data that is already there.
            ConnectedController.Instance.IsOnline = true;
            Pick("B", AcfStandardDataType.INT);
            page.AddCommand.Execute(null);
            page.ModbusMappingVariables[0].ModbusAddress = "400005";
            page.DeleteModbusMapping(page.ModbusMappingVariables[0]);
            Assert.Equal("A", map.MappingTable.Single().VariableName);
            Assert.Equal("400001", map.MappingTable[0].ModbusAddress);
        }

        [Fact]
        public void TheMapTakesAtMost255Rows()
        {
            // Fills the map to MBMappingMaximumCount with rows that have no address, so the next
            // Add exceeds the limit.
            for (int i = 0; i < PPICDConstants.MBMappingMaximumCount; i++)
            {
                map.MappingTable.Add(new ModbusServerMapping("V" + i, string.Empty, "INT", new MBVarInfo(1), string.Empty, null));
            }

            ModBusMappingViewModel page = Page();
            Pick("B", AcfStandardDataType.INT);
            page.AddCommand.Execute(null);
            // The count stays at the maximum, so the extra row was not added.
            Assert.Equal(PPICDConstants.MBMappingMaximumCount, map.MappingTable.Count);
        }

        [Fact]
        public void ImportLeavesOutLinesTheMapDoesNotTake()
        {
            ModBusMappingViewModel page = Page();
            dialogs.ChosenFile = Path.GetTempFileName();
            // Each line is name, type, address. A is accepted. B is a STRING, C is a DINT at a
            // 0xxxxx address, and D repeats A's address, so those three are refused. E has an
            // empty address and is kept.
            File.WriteAllLines(dialogs.ChosenFile, new[] { "A,INT,400001", "B,STRING,400005", "C,DINT,000001", "D,INT,400001", "E,INT," });
            page.ImportCommand.Execute(null);
            File.Delete(dialogs.ChosenFile);
            Assert.Equal(new[] { "A", "E" }, map.MappingTable.Select(m => m.VariableName));
            // The last error message has one line for each of the three refused lines.
            Assert.Equal(3, dialogs.Errors.Last().Split('\n').Length);
        }

        [Fact]
        public void OlderWinFormsPageShowsTheMapWithTheAddressesUsed()
        {
            map.MappingTable.Add(new ModbusServerMapping("A", string.Empty, "DINT", new MBVarInfo(2), "400001", null));
            map.MappingTable.Add(new ModbusServerMapping("B", string.Empty, "INT", new MBVarInfo(1), "400002", null));
            using (var form = new Form())
            using (var page = new AddressMapForm())
            {
                form.Controls.Add(page);
                // Showing the form creates the control's handle, so the grid is filled before it
                // is read.
                form.Show();
                DataGridView grid = page.Controls.OfType<DataGridView>().Single();
                Assert.Equal("A", grid.Rows[0].Cells[0].Value);
                // Column 3 shows the address range used. A's cell is HotPink because B's 400002
                // falls inside A's 400001-400002.
                Assert.Equal("400001 - 400002", grid.Rows[0].Cells[3].Value);
                Assert.Equal(System.Drawing.Color.HotPink, grid.Rows[0].Cells[3].Style.BackColor);
                Assert.Equal(System.Drawing.SystemColors.ControlText, grid.ColumnHeadersDefaultCellStyle.ForeColor);
            }
        }

        private ModBusMappingViewModel Page()
        {
            // Every call returns a new view model for the resource named "Prog", which matches the
            // one placed on the bridge.
            return new ModBusMappingViewModel(new AcfResource("Prog"));
        }

        private ModBusMappingViewModel PageWith(params (string Name, AcfStandardDataType Type, string Address)[] rows)
        {
            ModBusMappingViewModel page = Page();
            foreach (var row in rows)
            {
                Pick(row.Name, row.Type);
                page.AddCommand.Execute(null);
                // The address is typed on the row Add just appended, so it goes through the same
                // checks as a user's edit.
                page.ModbusMappingVariables.Last().ModbusAddress = row.Address;
            }

            return page;
        }

        private void Pick(string name, AcfStandardDataType type)
        {
            // Sets the variable the selector returns on the next Add or reselect.
            selector.Pick = new AcfVariable(name, type);
        }
    }
}
