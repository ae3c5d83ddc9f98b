/*
 * Tests the plug-in module pages through their view models and the older WinForms controls, all
 * against the shared DeviceInfo project. The constructor puts the controller offline and out of
 * run mode and loads a project with no modules, so each test starts from empty slots and an
 * unmodified configuration. View model tests set properties (often by name through reflection) and
 * read the UPModuleObject of the slot back; WinForms tests host a control on a shown form, find
 * its child controls recursively through All and Texts, and drive combo boxes through Commit.
 */
namespace Micro800Tests
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using RA.CCW.Micro800Controller;
    using RA.CCW.UI.Framework;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.MemBak;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.RTC;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SDCard;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.UPGeneral;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using Xunit;

    /// <summary>
    /// Issue 11: the plug-in module pages, through the view models their creators build (channel pages, memory
    /// backup, root and general page), and the older WinForms module pages as pages.
    /// </summary>
    [Collection("DeviceInfo")]
    public class PlugInModulePagesTests
    {
        private readonly ConnectedController controller = ConnectedController.Instance;

        public PlugInModulePagesTests()
        {
            controller.IsOnline = false;
            controller.IsRunMode = false;
            Project.Load("Micro850-24QWB");
        }

        [Theory]
        [InlineData(PhysicalModuleID.UP_DC_INPUT, 4, "InputType", "12V DC")]
        [InlineData(PhysicalModuleID.UP_DC_INPUT_SINK, 4, "Frequency", "10 kHz")]
        [InlineData(PhysicalModuleID.UP_DC_OUTPUT_SRC_4PT, 2, "OutputType", "4-20mA")]
        [InlineData(PhysicalModuleID.UP_DC_INPUT_TC_4PT, 2, "TCType", "J")]
        [InlineData(PhysicalModuleID.UP_DC_INPUT_RTD_4PT, 2, "RTDType", "Pt1000")]
        public void ChannelPageShowsARowAChannelAndWritesItsSetting(PhysicalModuleID id, int rows, string setting, string value)
        {
            // Building a channel page on an empty slot is enough for the write below to leave a
            // module in that slot.
            UPModuleWithChannelsViewModel page = ChannelPage(1, id);

            // Reflection sets the setting by name, so one theory covers each module type;
            // Channels[1] is the second channel row.
            typeof(UPChannelViewModel).GetProperty(setting).SetValue(page.Channels[1], value);

            UPModuleChannel channel = UPModuleObject.FindInSlot(1).Channels[1];
            Assert.Equal(rows, page.Channels.Count);
            // The module channel has a property of the same name, which must now hold the written
            // value.
            Assert.Equal(value, typeof(UPModuleChannel).GetProperty(setting).GetValue(channel));
            Assert.True(DeviceInfo.Instance.IsModified);
        }

        [Fact]
        public void TrimPotPageWritesTheLimitsOfATrimPot()
        {
            UPModuleWithChannelsViewModel page = ChannelPage(0, PhysicalModuleID.UP_ANALOG);

            // UP_ANALOG gives six rows, so index 5 is the last trim pot.
            page.Channels[5].LowerLimit = 10;
            page.Channels[5].UpperLimit = 200;

            UPModuleChannel channel = UPModuleObject.FindInSlot(0).Channels[5];
            Assert.Equal(6, page.Channels.Count);
            Assert.Equal(new[] { 10, 200 }, new[] { channel.LowerLimit, channel.UpperLimit });
        }

        [Theory]
        [InlineData("InputType", "48V DC", false)]
        [InlineData("LowerLimit", -1, false)]
        [InlineData("UpperLimit", 32768, false)]
        [InlineData("UpperLimit", 100, true)]
        public void ChannelRowRejectsValuesOutsideTheModulesChoicesAndOnlineEdits(string setting, object value, bool online)
        {
            UPModuleWithChannelsViewModel page = ChannelPage(0, PhysicalModuleID.UP_ANALOG);
            object before = typeof(UPChannelViewModel).GetProperty(setting).GetValue(page.Channels[0]);
            controller.IsOnline = online;

            typeof(UPChannelViewModel).GetProperty(setting).SetValue(page.Channels[0], value);

            Assert.Equal(before, typeof(UPChannelViewModel).GetProperty(setting).GetValue(page.Channels[0]));
            // The setting reads back unchanged and nothing in the configuration is marked
            // modified.
            Assert.False(DeviceInfo.Instance.IsModified);
        }

        [Theory]
        [InlineData("32767", true)]
        [InlineData("32768", false)]
        [InlineData("-1", false)]
        [InlineData("12a", false)]
        [InlineData(null, false)]
        public void TrimPotPresenterValidatesATypedLimit(string typed, bool valid)
        {
            var presenter = new TrimPotsChannelsPresenter(new UPModuleObject(0, (ushort)PhysicalModuleID.UP_ANALOG));
            string message = null;

            Assert.Equal(valid, presenter.Validate(typed, ref message));
            // message starts as null, so this relies on Validate assigning it in every case, as an
            // empty string exactly when the value is valid.
            Assert.Equal(valid, message.Length == 0);
        }

        [Fact]
        public void UndoRedoRefreshesTheChannelPage()
        {
            UPModuleWithChannelsViewModel page = ChannelPage(1, PhysicalModuleID.UP_DC_INPUT_TC_4PT);
            var restored = new UPModuleObject(1, (ushort)PhysicalModuleID.UP_DC_INPUT_TC_4PT);
            restored.Channels[0].TCType = "T";
            Project.Load("Micro850-24QWB", restored);

            // The refresh rereads the slot's module from DeviceInfo, so the row shows "T" from the
            // reloaded object.
            page.UpdateDataObjects();

            Assert.Equal("T", page.Channels[0].TCType);
        }

        [Fact]
        public void UndoRedoThatEmptiesTheSlotDoesNotPutTheModuleBack()
        {
            UPModuleWithChannelsViewModel page = ChannelPage(1, PhysicalModuleID.UP_DC_OUTPUT_SRC_4PT);
            Project.Load("Micro850-24QWB");

            page.UpdateDataObjects();
            // A second refresh must not recreate the module that the reload removed from the slot.
            page.UpdateDataObjects();

            Assert.Null(UPModuleObject.FindInSlot(1));
            Assert.Empty(page.Channels);
        }

        [Fact]
        public void MemoryBackupPageSetsTheControllerClockThroughItsClockPart()
        {
            Project.Load("Micro850-24QWB", new UPModuleObject(0, (ushort)PhysicalModuleID.MEMBAK_RTC));
            var page = new MemBakViewModel();
            // The clock and memory card view models are loaded before being attached, and the
            // backup page is then loaded as a whole.
            page.SetRTCViewModel(Loaded(new RealTimeClockViewModel()));
            page.SetMemoryCardViewModel(Loaded(new SDCardViewModel()));
            page.UpdateDataObjects();
            RealTimeClockViewModel clock = page.GetRTCViewModel();

            // The default time is set before the date and time fields are overwritten.
            clock.SetDefaultTime();
            clock.SelectedDate = new DateTime(2026, 3, 4);
            clock.Hours = 5;
            clock.Minutes = 6;
            clock.Seconds = 7;

            Assert.True(clock.SetControllerClock());
            // Both the controller's clock and the page's clock view model must show the set time,
            // within two seconds.
            Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), controller.ClockDateTime, TimeSpan.FromSeconds(2));
            Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), page.RTCViewModel.ControllerDateTime, TimeSpan.FromSeconds(2));
        }

        [Fact]
        public void RootPageListsTheSlotsModulesAndFollowsUndoRedo()
        {
            Project.Load("Micro850-24QWB", new UPModuleObject(2, (ushort)PhysicalModuleID.UP_DC_OUTPUT_SRC_4PT), new UPModuleObject(0, 0xBF));
            var page = new UPRootViewModel();
            // Slot labels are one-based, so slot index 0 shows as "Slot 1"; an ID that is not a
            // known module shows as "Unknown module".
            Assert.Equal(new[] { "Slot 1: Unknown module", "Slot 3: 2080-OF2" }, page.Modules);

            Project.Load("Micro850-24QWB");
            // After a reload with no modules, the refresh empties the list.
            page.UpdateDataObjects();

            Assert.Empty(page.Modules);
        }

        [Fact]
        public void GeneralPageShowsTheModulesIdentityAndChangesTheModuleOfTheSlot()
        {
            // The revision packs major and minor into one number: 2 << 16 | 3 = 131075, shown as
            // "2.3".
            Project.Load("Micro850-24QWB", new UPModuleObject(1, (ushort)PhysicalModuleID.UP_DC_INPUT_RTD_4PT) { Revision = (2u << 16) | 3 });
            UPGeneralViewModel page = Loaded(new UPGeneralViewModel(1));
            Assert.Equal(new[] { "MileDex", "2080-RTD2", "2.3", "2080-RTD2" }, new[] { page.VendorName, page.CatalogNumber, page.Revision, page.SelectedModule });

            page.SelectedModule = "2080-TC2";

            // Choosing another module replaces the one in the slot rather than adding a second
            // object.
            Assert.Equal((ushort)PhysicalModuleID.UP_DC_INPUT_TC_4PT, UPModuleObject.FindInSlot(1).PhysicalID);
            Assert.Single(DeviceInfo.Instance.Objects.OfType<UPModuleObject>());
            // Choosing no module removes the slot's module.
            page.SelectedModule = UPGeneralViewModel.NoModule;
            Assert.Null(UPModuleObject.FindInSlot(1));
        }

        [Theory]
        [InlineData("2080-XYZ", false)]
        [InlineData("2080-TC2", true)]
        public void GeneralPageRejectsAnUnknownModuleAndOnlineChanges(string choice, bool online)
        {
            UPGeneralViewModel page = Loaded(new UPGeneralViewModel(0));
            controller.IsOnline = online;

            page.SelectedModule = choice;

            Assert.Null(UPModuleObject.FindInSlot(0));
            Assert.False(DeviceInfo.Instance.IsModified);
        }

        [Fact]
        public void OlderWinFormsUnknownModulePageShowsTheModulesIdentity()
        {
            Project.Load("Micro850-24QWB", new UPModuleObject(0, 0xBF) { VendorID = 7 });

            using (var form = new Form())
            using (var page = new UnknownUPModule(0))
            {
                form.Controls.Add(page);
                // A WinForms control reports Visible as true only while its parents are shown, so
                // the form must be shown before the searches below.
                form.Show();

                Assert.Contains(Texts(page), t => t == "7");
                // No revision was set on this module, and the page shows "1.0".
                Assert.Contains(Texts(page), t => t == "1.0");
                Assert.Contains(Texts(page), t => t.Contains("not supported"));
            }
        }

        [Fact]
        public void OlderWinFormsChannelPageShowsARowAChannelAndWritesAChoice()
        {
            Project.Load("Micro850-24QWB", new UPModuleObject(0, (ushort)PhysicalModuleID.UP_DC_OUTPUT_SRC_4PT));

            using (var form = new Form())
            using (var page = new UPModuleWithChannels(0))
            {
                form.Controls.Add(page);
                form.Show();
                // Only visible combo boxes with items count, which leaves four on this page.
                ComboBox[] combos = All(page).OfType<ComboBox>().Where(c => c.Visible && c.Items.Count > 0).ToArray();
                ComboBox outputType = combos.First(c => c.Items.Contains("4-20mA"));

                Commit(outputType, "4-20mA");

                Assert.Contains(Texts(page), t => t == "2080-OF2");
                Assert.Equal(4, combos.Length);
                Assert.Equal("4-20mA", UPModuleObject.FindInSlot(0).Channels[0].OutputType);

                // A row with a list of its own and no page around it builds its editors, and edits the
                // channel of the index it is given after they are built.
                using (var row = new ChannelCtrl { IndexedProperties = page.IndexedProperties, ItemTitle = "Output" })
                {
                    // The row's title becomes the item title followed by this index, "Output 1".
                    row.Index = 1;
                    Commit(All(row).OfType<ComboBox>().First(c => c.Items.Contains("0-20mA")), "0-20mA");

                    Assert.Contains(Texts(row), t => t == "Output 1");
                    Assert.Equal("0-20mA", UPModuleObject.FindInSlot(0).Channels[1].OutputType);
                    Assert.Equal("4-20mA", UPModuleObject.FindInSlot(0).Channels[0].OutputType);
                }
            }
        }

        [Fact]
        public void OlderWinFormsTrimPotPageMarksAnInvalidLimit()
        {
            Project.Load("Micro850-24QWB", new UPModuleObject(0, (ushort)PhysicalModuleID.UP_ANALOG));

            using (var form = new Form())
            using (var page = new TrimPotPluginCtrl(0))
            {
                form.Controls.Add(page);
                form.Show();
                // Twelve boxes, which fits the six channels with two limits each seen in the view
                // model test.
                IntegerBox[] boxes = All(page).OfType<IntegerBox>().ToArray();

                // 40000 is above 32767, the highest limit the presenter accepts, so the first box
                // turns red; 300 is in range.
                boxes[0].Text = "40000";
                boxes[1].Text = "300";

                Assert.Equal(12, boxes.Length);
                Assert.Equal(System.Drawing.Color.Red, boxes[0].BackColor);
                Assert.NotEqual(System.Drawing.Color.Red, boxes[1].BackColor);

                // A recreated window handle keeps the edits validated.
                Control channel = All(page).OfType<TrimPotChannelCtrl>().First();
                // RecreateHandle is protected, so reflection is used to destroy and rebuild the
                // channel control's window handle before editing again.
                typeof(Control).GetMethod("RecreateHandle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(channel, null);
                boxes[1].Text = "40000";
                Assert.Equal(System.Drawing.Color.Red, boxes[1].BackColor);
            }
        }

        private static UPModuleWithChannelsViewModel ChannelPage(int slot, PhysicalModuleID id)
        {
            return new UPModuleWithChannelsViewModel(slot, (int)id);
        }

        private static T Loaded<T>(T page) where T : CCWViewModelBase
        {
            page.UpdateDataObjects();
            return page;
        }

        private static void Commit(ComboBox box, string item)
        {
            // The user's choice: the item is selected and the selection committed.
            box.SelectedItem = item;
            // SelectionChangeCommitted is raised only for a user's change, not for setting
            // SelectedItem in code, so the protected raiser is called through reflection.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
        }

        private static Control[] All(Control root)
        {
            // Walks depth first, each control before its children, so the result holds every
            // descendant.
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c))).ToArray();
        }

        private static string[] Texts(Control root)
        {
            return All(root).Select(c => c.Text).ToArray();
        }
    }
}
