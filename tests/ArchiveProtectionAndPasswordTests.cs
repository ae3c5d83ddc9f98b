/*
 * Tests the archive manager, project export and import, the data protection window and the
 * controller password pages against the shared DeviceInfo project. Each test gets its own
 * temporary folder that holds the project file. The constructor points ImportExportManager's
 * static hooks at DeviceInfo.Instance, takes the controller offline and loads a plain
 * Micro850-24QWB project, and Dispose clears every static value the tests set before deleting the
 * folder. Being in the "DeviceInfo" collection keeps xUnit from running these tests in parallel
 * with other classes that change the same singletons. The WinForms pages are driven through the
 * helpers at the end, which find controls by name and click them.
 */
namespace Micro800Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using ISaGRAF.Acf.Control;
    using RA.CCW.BridgedObjects;
    using RA.CCW.CCWShellUtilities;
    using RA.CCW.Micro800.Motion;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.DataProtection;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ProjectArchive;
    using TorvaZa.GarriTia.InfoModelBase;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;
    using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using Xunit;

    /// <summary>
    /// Issue 16: the archive manager, project export and import, data protection and the controller password pages.
    /// </summary>
    [Collection("DeviceInfo")]
    public class ArchiveProtectionAndPasswordTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder; the "N"
        /// format gives 32 hex digits with no hyphens, which keeps the name valid as a path part.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ArchiveTests" + Guid.NewGuid().ToString("N"));
        private readonly string project;

        public ArchiveProtectionAndPasswordTests()
        {
            Directory.CreateDirectory(folder);
            project = Path.Combine(folder, "Project.ccwarc");
            // These hooks are static, so they outlive the test instance and Dispose must set them
            // back to null.
            ImportExportManager.ProjectFilePath = project;
            ImportExportManager.SaveProject = DeviceInfo.Instance.Save;
            ImportExportManager.OpenProject = DeviceInfo.Instance.Open;
            // Offline is the state in which data protection edits are written; the data protection
            // test shows that an edit made online is not.
            ConnectedController.Instance.IsOnline = false;
            // Each test starts from the same default configuration, whatever the previous test
            // left in DeviceInfo.
            Project.Load("Micro850-24QWB");
        }

        public void Dispose()
        {
            ImportExportManager.ProjectFilePath = null;
            ImportExportManager.SaveProject = null;
            ImportExportManager.OpenProject = null;
            Micro800Utility.GlobalVariables.Clear();
            // Removes the password provider that ShowProtectionForm put on the bridge, so a later
            // page does not find a provider left over from this test.
            CCWSingleton.Instance.GetCCWBridgeManager().SetValue(CCWBridgeManagerConstants.ControllerPassword, null);
            // The recursive delete also removes the archives and exports that the tests wrote
            // inside the folder.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ArchivingKeepsACopyOfTheProjectInTheHistoryWithItsDescription()
        {
            ArchiveManagerViewModel manager = Archive("first");

            // Single also checks that one archive command made exactly one archive.
            ProjectArchiveItem item = manager.Archives.Single();
            Assert.True(File.Exists(Path.Combine(manager.ArchiveFolder, item.FileName)));
            Assert.Equal("first", item.Description);
            Assert.Equal("first", manager.BanksListing.Single().Description);

            // No save is called after this edit: the new view model reads "edited" back, so
            // changing an item's description is expected to be stored straight away.
            item.Description = "edited";
            var reopened = new ArchiveManagerViewModel();
            reopened.LoadArchiveInfo();
            Assert.Equal("edited", reopened.Archives.Single().Description);
        }

        [Fact]
        public void GoToPutsTheArchiveInPlaceOfTheProjectAndClosesTheWindow()
        {
            // The archive captures the name "v1"; the rename to "v2" afterwards tells whether GoTo
            // brought back the archived project or left the current one.
            DeviceInfo.Instance.Controller.Name = "v1";
            ArchiveManagerViewModel manager = Archive("first");
            DeviceInfo.Instance.Controller.Name = "v2";
            int closed = 0;
            // Counts CloseWindow events, so the assert below checks that the window is asked to
            // close exactly once.
            manager.CloseWindow += sender => closed++;

            manager.GoToCommand.Execute(null);

            Assert.Equal("v1", DeviceInfo.Instance.Controller.Name);
            Assert.Equal(1, closed);
        }

        [Fact]
        public void DeleteRemovesTheArchiveFileAndItsLine()
        {
            ArchiveManagerViewModel manager = Archive("first");
            // The manager selects the archive it has just made, and the delete command acts on
            // that selection.
            string file = Path.Combine(manager.ArchiveFolder, manager.SelectedArchive.FileName);

            manager.DeleteCommand.Execute(null);

            Assert.False(File.Exists(file));
            Assert.Empty(manager.Archives);
            // With no archive left, there is nothing to delete and the command is disabled.
            Assert.False(manager.DeleteCommand.CanExecute(null));
            var reopened = new ArchiveManagerViewModel();
            reopened.LoadArchiveInfo();
            Assert.Empty(reopened.Archives);
        }

        [Fact]
        public void TheDeleteKeyOfTheHistoryGridRunsTheDeleteCommandOnly()
        {
            // The WPF view cannot load under Mono: its markup is read instead.
            string view = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/ArchiveManagerUI/ArchiveManager.xaml");
            // Single fails if the view has no DataGrid or more than one.
            XElement grid = XDocument.Load(view).Descendants().Single(e => e.Name.LocalName == "DataGrid");

            // With CanUserDeleteRows off, the grid does not remove rows by itself, so the Delete
            // key binding to DeleteCommand is the only path that deletes.
            Assert.Equal("False", (string)grid.Attribute("CanUserDeleteRows"));
            Assert.Contains(grid.Descendants(), e => e.Name.LocalName == "KeyBinding" && (string)e.Attribute("Key") == "Delete" && (string)e.Attribute("Command") == "{Binding DeleteCommand}");
        }

        [Fact]
        public void ExportWritesTheConfigurationAndImportRestoresItOutsideTheDeveloperEdition()
        {
            // Precondition: the import below is checked for the edition that is not the developer
            // edition.
            Assert.False(ImportExportManager.IsDeveloperEdition);
            LoadProjectOfEveryKind();
            string exported = Path.Combine(folder, "export.ccwarc");
            ImportExportManager.ExportProject(exported, false);
            // Both changes are made after the export, so the asserts below can tell whether the
            // import restored the exported values ("Controller" and 7).
            DeviceInfo.Instance.Controller.Name = "Changed";
            DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion).ConfiguredAxis[0].MaxVelocity = 2;
            int refreshed = 0;
            EventHandler count = (sender, e) => refreshed++;
            // Import is expected to raise ConfigurationRefreshed exactly once.
            DeviceInfo.Instance.ConfigurationRefreshed += count;

            ImportExportManager.ImportProject(exported);

            // The handler is removed before the asserts, so a failed assert does not leave it
            // attached to the singleton.
            DeviceInfo.Instance.ConfigurationRefreshed -= count;
            Assert.Equal(1, refreshed);
            Assert.Equal("Controller", DeviceInfo.Instance.Controller.Name);
            Assert.Equal(7, DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion).ConfiguredAxis[0].MaxVelocity);
            Assert.Throws<FileNotFoundException>(() => ImportExportManager.ImportProject(Path.Combine(folder, "none.ccwarc")));
            // Without the SaveProject hook, export is expected to throw FileNotFoundException.
            ImportExportManager.SaveProject = null;
            Assert.Throws<FileNotFoundException>(() => ImportExportManager.ExportProject(exported, false));
            ImportExportManager.ProjectFilePath = null;
            // Without a project file path, archiving is not offered.
            Assert.False(new ArchiveManagerViewModel().ArchiveCommand.CanExecute(null));
        }

        [Fact]
        public void DataProtectionSelectsTheNavigatedVariableAndWritesItsProtection()
        {
            Micro800Utility.GlobalVariables.Clear();
            Micro800Utility.GlobalVariables.Add("Speed");
            Micro800Utility.GlobalVariables.Add("Level");
            var window = new DataProtectionViewModel();
            // The lower-case "level" still selects "Level", as the assert below checks, so the
            // lookup ignores case.
            window.Load("level");

            // Setting IsProtected is enough to write the variable to the
            // DataProtectionConfiguration; no save or apply is called.
            window.SelectedItem.IsProtected = true;

            Assert.Equal("Level", window.SelectedItem.Name);
            var configuration = DeviceInfo.Instance.FindObject<DataProtectionConfiguration>(DataProtectionConfiguration.ClassId);
            Assert.Equal(new[] { "Level" }, configuration.ProtectedVariables);

            // While the controller is online, protecting another variable must not change the
            // configuration, which keeps its single entry.
            ConnectedController.Instance.IsOnline = true;
            window.Items[0].IsProtected = true;
            ConnectedController.Instance.IsOnline = false;
            Assert.Single(configuration.ProtectedVariables);

            // Reloading the project replaces the configuration the window was bound to;
            // UpdateDataObjects must read the new one, in which "Level" is not protected.
            Project.Load("Micro850-24QWB");
            window.UpdateDataObjects();
            Assert.False(window.SelectedItem.IsProtected);
        }

        [Fact]
        public void SecureControllerSetsThePasswordAndThePageOffersOnlyChange()
        {
            var provider = new ControllerPasswordProvider();
            using (ProtectionForm page = ShowProtectionForm(provider))
            {
                // The check box is clicked rather than set through Checked, so that the page's
                // Click handler runs as it does for the user.
                Click(Find<CheckBox>(page, "CheckBoxPWEnable"));
                Find<TextBox>(page, "textPassword").Text = "abc123";
                Find<TextBox>(page, "textPasswordConfirm").Text = "abc123";
                // PerformClick raises Click only when the button can be selected, that is, visible
                // and enabled; ShowProtectionForm shows the host form for this reason.
                Find<Button>(page, "buttonSecureController").PerformClick();

                Assert.True(provider.IsPasswordProtected);
                Assert.True(provider.ValidatePassword("abc123"));
                // Once the controller is secured, the page no longer offers to enable protection,
                // only to change the password.
                Assert.False(Find<CheckBox>(page, "CheckBoxPWEnable").Enabled);
                Assert.True(Find<Button>(page, "buttonChagePassword").Enabled);
            }
        }

        /// <summary>
        /// The four cases: six matching characters are offered; five characters, a mismatch and
        /// nine characters are not.
        /// </summary>
        [Theory]
        [InlineData("abc123", "abc123", true)]
        [InlineData("abc12", "abc12", false)]
        [InlineData("abc123", "abc124", false)]
        [InlineData("abc123456", "abc123456", false)]
        public void SecureIsOfferedOnlyForMatchingPasswordsOfSixToEightCharacters(string password, string confirmation, bool offered)
        {
            using (ProtectionForm page = ShowProtectionForm(new ControllerPasswordProvider()))
            {
                Click(Find<CheckBox>(page, "CheckBoxPWEnable"));
                // The confirmation text is typed into both boxes and the password box is typed
                // last, so the button's state must be updated when the password changes, not only
                // when the confirmation changes.
                Find<TextBox>(page, "textPassword").Text = confirmation;
                Find<TextBox>(page, "textPasswordConfirm").Text = confirmation;
                Find<TextBox>(page, "textPassword").Text = password;

                Assert.Equal(offered, Find<Button>(page, "buttonSecureController").Enabled);
            }
        }

        [Fact]
        public void WithoutAPasswordServiceProtectionCannotBeEnabled()
        {
            using (ProtectionForm page = ShowProtectionForm(null))
            {
                // With no provider on the bridge, the enable check box stays disabled.
                Assert.False(Find<CheckBox>(page, "CheckBoxPWEnable").Enabled);
            }
        }

        [Fact]
        public void ChangePasswordNeedsTheOldPasswordAndChangesIt()
        {
            var provider = new ControllerPasswordProvider();
            // With no old password, the call sets "old123" as the first password.
            provider.ChangePassword(null, "old123");
            using (var dialog = new ChangePasswordForm(provider))
            {
                // Shown so that the controls are visible and PerformClick on OK works.
                dialog.Show();
                // A wrong old password is expected to lock the provider and keep the new password
                // box disabled.
                Find<TextBox>(dialog, "text_OldPassword").Text = "bad123";
                Assert.True(provider.IsLocked);
                Assert.False(Find<TextBox>(dialog, "text_NewPassword").Enabled);

                Find<TextBox>(dialog, "text_OldPassword").Text = "old123";
                Find<TextBox>(dialog, "text_NewPassword").Text = "new456";
                // OK stays disabled until the confirmation matches the new password.
                Assert.False(Find<Button>(dialog, "btn_OK").Enabled);
                Find<TextBox>(dialog, "text_NewPasswordConfirm").Text = "new456";
                Find<Button>(dialog, "btn_OK").PerformClick();
            }

            // After OK, the new password is valid and the old one is not.
            Assert.True(provider.ValidatePassword("new456"));
            Assert.False(provider.ValidatePassword("old123"));
        }

        /// <summary>
        /// The three cases: an empty old password, a new password of only three characters, and a
        /// confirmation that differs from the new password.
        /// </summary>
        [Theory]
        [InlineData("", "abc123", "abc123")]
        [InlineData("old123", "abc", "abc")]
        [InlineData("old123", "abc123", "abc12")]
        public void ChangeIsOfferedOnlyForAValidOldAndMatchingNewPasswords(string oldPassword, string newPassword, string confirmation)
        {
            var provider = new ControllerPasswordProvider();
            provider.ChangePassword(null, "old123");
            using (var dialog = new ChangePasswordForm(provider))
            {
                dialog.Show();
                Find<TextBox>(dialog, "text_OldPassword").Text = oldPassword;
                Find<TextBox>(dialog, "text_NewPassword").Text = newPassword;
                Find<TextBox>(dialog, "text_NewPasswordConfirm").Text = confirmation;

                Assert.False(Find<Button>(dialog, "btn_OK").Enabled);
                Assert.False(Find<Button>(dialog, "btn_Apply").Enabled);
            }
        }

        /// <summary>
        /// Puts the provider (or null) on the bridge before the page is created, adds the page to a
        /// shown host form so that its controls are visible, and disposes the host when the page is
        /// disposed, so each test's using block releases both.
        /// </summary>
        private static ProtectionForm ShowProtectionForm(ControllerPasswordProvider provider)
        {
            CCWSingleton.Instance.GetCCWBridgeManager().SetValue(CCWBridgeManagerConstants.ControllerPassword, provider);
            var page = new ProtectionForm();
            var host = new Form();
            host.Controls.Add(page);
            host.Show();
            page.Disposed += (sender, e) => host.Dispose();
            return page;
        }

        private static void Click(CheckBox box)
        {
            // A click on the check box toggles it and raises Click, as the user's click does.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Controls.Find with true searches all nested controls; Single throws when no control or
        /// more than one has the name, so a renamed control fails the test.
        /// </summary>
        private static T Find<T>(Control parent, string name)
            where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// A project with one object of every kind of the configuration, each holding the items it can hold.
        /// </summary>
        private static void LoadProjectOfEveryKind()
        {
            var motion = new CIPMotion(new MotionTDB(3));
            motion.ConfiguredAxis.Add(new CIPMotion.Axis(1, "Axis1") { Pto = new CIPMotion.PtoChannel(1), MaxVelocity = 7 });
            var fbMotion = new CIPFBMotion();
            fbMotion.Axes.Add(new FBAxis(2, "FBAxis1"));
            var prototypes = new DataSetPrototypeMapObject();
            prototypes.PrototypeTable.Add(new DataSetPrototypeItem(1) { Elements = { new DataSetPrototypeElementItem() } });
            var descriptors = new DataSetDescriptorMapObject();
            descriptors.DescriptorTable.Add(new DataSetDescriptorItem(1) { Elements = { new DataSetDescriptorElementItem() } });
            var dnp3Map = new DNP3ObjectMapObject();
            dnp3Map.MappingTable.Add(new DNP3MappingItem());
            var modbusMap = new MB_Server();
            modbusMap.MappingTable.Add(new ModbusServerMapping("A", string.Empty, "INT", new MBVarInfo(1), "400001", new AcfVariable("A", AcfStandardDataType.INT)));
            var expansion = new ExpansionIOConfig();
            expansion.Modules.Add(new ExpansionIOModule("EXP-IQ8"));
            var dataLog = new DataSetConfiguration(DataSetConfiguration.DatalogClassId, "DataSet", 2, 2);
            dataLog.AddDataSet().AddVariable("Speed");
            var interrupts = new UserInterruptObjects();
            interrupts.InterruptList.Add(new BridgedInterruptData.InterruptEntry());
            Project.Load("Micro850-24QWB", motion, fbMotion, prototypes, descriptors, dnp3Map, modbusMap, expansion, dataLog, interrupts,
                new DNP3SlaveObject(), new DNP3OverIPObject(), new DNP3SerialLinkObject(2), new EmbeddedIOObject(14, 8, 2, 1),
                new UPModuleObject(0, (ushort)PhysicalModuleID.UP_HSC), new SerialPortObject(2), new ASCIIComDriverObject(2),
                new DF1ComDriverObject(2), new ModbusSerialLinkObject(2), new TCPIPObject(1), new EthernetLinkObject(1),
                new LCDModuleObject(), new RemoteLCDObject(), new MemoryModuleConfigObject(), new MiscellaneousConfiguration2(),
                new RTCConfigObject(), new StartupConfigObject(), new USBPortConfigObject(), new DataProtectionConfiguration());
            // This name is the one the export stores and the import test expects back after the
            // rename to "Changed".
            DeviceInfo.Instance.Controller.Name = "Controller";
        }

        private ArchiveManagerViewModel Archive(string description)
        {
            // The description is set before ArchiveCommand runs, so the new archive carries it.
            var manager = new ArchiveManagerViewModel { NewArchiveDescription = description };
            manager.ArchiveCommand.Execute(null);
            return manager;
        }
    }
}
