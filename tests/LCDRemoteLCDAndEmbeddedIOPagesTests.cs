/*
 * Drives the LCD module, remote LCD and embedded I/O view models against the DeviceInfo
 * configuration and the shared ConnectedController. The constructor starts each test offline with
 * no LCD module and a freshly loaded project. Embedded I/O tests load another catalog when they
 * need different channels, then build the page for it. Accepted edits create or update the
 * matching configuration object. Refused ones leave the project unmodified. A test that goes
 * online is put back offline by the next test's constructor, since this class has no Dispose.
 */
namespace Micro800Tests
{
    using System.Linq;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EmbeddedIO;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.LCDModule;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.RemoteLCD;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SDCard;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using Xunit;

    /// <summary>
    /// Issue 12: the LCD module, remote LCD and embedded I/O pages, through the view models their creators build
    /// (a new view model, UpdateDataObjects, and for the LCD module the memory card view model).
    /// </summary>
    [Collection("DeviceInfo")]
    public class LCDRemoteLCDAndEmbeddedIOPagesTests
    {
        private readonly ConnectedController controller = ConnectedController.Instance;

        public LCDRemoteLCDAndEmbeddedIOPagesTests()
        {
            // Going offline matters because the pages refuse edits while online. With no LCD
            // module present, the status reads "Offline" until a test changes it.
            controller.IsOnline = false;
            controller.IsLCDModulePresent = false;
            // The loaded project has no LCD module or remote LCD object. An accepted edit creates
            // one, so the range tests can check that nothing was created by asserting FindObject
            // returns null.
            Project.Load("Micro810-12QWA");
        }

        [Fact]
        public void LCDModulePageWritesItsSettingsAndTheDisplayButtons()
        {
            LCDModuleViewModel page = LCDPage();

            page.IsAttached = false;
            page.EnablePushKey = true;
            page.BacklightMode = "Timed";
            page.BacklightTime = 120;
            page.Contrast = 8;
            // LCDVariablesCommand turns ShowLCDVariables on. DiagnosticCommand below turns it off
            // again in the configuration.
            page.LCDVariablesCommand.Execute(null);

            LCDModuleObject config = DeviceInfo.Instance.FindObject<LCDModuleObject>(o => true);
            Assert.False(config.IsAttached);
            Assert.True(config.EnablePushKey);
            Assert.Equal("Timed", config.BacklightMode);
            Assert.Equal(120, config.BacklightTime);
            Assert.Equal(8, config.Contrast);
            Assert.True(page.ShowLCDVariables);
            page.DiagnosticCommand.Execute(null);
            Assert.False(config.ShowLCDVariables);
            // The module status comes from the controller, which the constructor set offline.
            Assert.Equal("Offline", page.ModuleStatus);
        }

        /// <summary>
        /// In each row only one value is bad: an unknown backlight mode, a time of 0 or 3601, or a
        /// contrast of -1 or 11. The other two are the page's starting values, such as time 60 and
        /// contrast 5, so writing them alone changes nothing.
        /// </summary>
        [Theory]
        [InlineData("Blink", 60, 5)]
        [InlineData("On", 0, 5)]
        [InlineData("On", 3601, 5)]
        [InlineData("On", 60, -1)]
        [InlineData("On", 60, 11)]
        public void LCDModulePageRejectsValuesOutOfRange(string mode, int backlightTime, int contrast)
        {
            LCDModuleViewModel page = LCDPage();

            page.BacklightMode = mode;
            page.BacklightTime = backlightTime;
            page.Contrast = contrast;

            Assert.Null(DeviceInfo.Instance.FindObject<LCDModuleObject>(o => true));
            Assert.False(DeviceInfo.Instance.IsModified);
            // A refused backlight time leaves the page showing its starting value of 60 rather
            // than the value that was typed.
            Assert.Equal(60, page.BacklightTime);
        }

        [Fact]
        public void OnlineTheLCDModuleShowsTheControllersStatusAndTakesNoEdit()
        {
            LCDModuleViewModel page = LCDPage();
            // Going online after the page is built shows that the check is made at edit time and
            // not when the page loads.
            controller.IsOnline = true;
            controller.IsLCDModulePresent = true;

            page.Contrast = 2;

            Assert.Equal("Attached", page.ModuleStatus);
            // Contrast stays at its starting value of 5 because edits are refused while online.
            Assert.Equal(5, page.Contrast);
            Assert.False(DeviceInfo.Instance.IsModified);
        }

        [Fact]
        public void LCDModuleUndoRedoRefreshesThePageAndItsMemoryCardPart()
        {
            LCDModuleViewModel page = LCDPage();
            // Loading replacement LCD module and memory card objects has the same effect as undo
            // or redo.
            Project.Load("Micro810-12QWA", new LCDModuleObject { Contrast = 9 }, new MemoryModuleConfigObject { LoadMode = MemoryModuleConfigObject.eLoadMode.Always });

            page.UpdateDataObjects();

            Assert.Equal(9, page.Contrast);
            // The LCD page's UpdateDataObjects also refreshes the attached memory card view model.
            // Its LoadModeIndex matches the enum's integer value.
            Assert.Equal((int)MemoryModuleConfigObject.eLoadMode.Always, page.MemoryCardViewModel.LoadModeIndex);
        }

        [Fact]
        public void RemoteLCDPageWritesItsSettingsAndCutsTheMessageToTheFont()
        {
            RemoteLCDViewModel page = RemoteLCDPage();

            page.LoadSerialSettings = true;
            page.EnablePushKey = true;
            page.DisplayTime = 10;
            // A 100-character message is set first, then the font. Choosing FontList[2]
            // (ExtraLarge) cuts the message to 24 characters, and MessageLength reports it as
            // length over maximum, "24/24".
            page.BootMessage = new string('a', 100);
            page.SelectedFont = page.FontList[2];

            RemoteLCDObject config = DeviceInfo.Instance.FindObject<RemoteLCDObject>(o => true);
            Assert.True(config.LoadSerialSettings);
            Assert.True(config.EnablePushKey);
            Assert.Equal(10, config.DisplayTime);
            Assert.Equal(RemoteLCDFontSize.ExtraLarge, config.FontSize);
            Assert.Equal(24, config.BootMessage.Length);
            Assert.Equal("24/24", page.MessageLength);
        }

        [Fact]
        public void RemoteLCDRejectsANegativeDisplayTimeAndAnUnknownFont()
        {
            RemoteLCDViewModel page = RemoteLCDPage();

            // Both writes are refused, so no remote LCD object is created and the font selection
            // goes back to the first entry in the list.
            page.DisplayTime = -1;
            page.SelectedFont = "Huge";

            Assert.Null(DeviceInfo.Instance.FindObject<RemoteLCDObject>(o => true));
            Assert.Equal(page.FontList[0], page.SelectedFont);
        }

        /// <summary>
        /// The catalog is expected to have 7 input filters and 8 input latches. The page's row
        /// counts must match these.
        /// </summary>
        [Theory]
        [InlineData("Micro830-16QBB", 7, 8)]
        public void EmbeddedIO830PageWritesFilterLatchAndEdge(string catalog, int filters, int latches)
        {
            Project.Load(catalog);
            EmbeddedIOViewModel830 page = Loaded(new EmbeddedIOViewModel830(DeviceInfo.Instance, controller));

            page.InputFilters[1].FilterTime = "DC 2 ms";
            page.InputLatches[3].Enabled = true;
            // The page's "Falling" edge is stored as RisingEdge false in the embedded I/O object.
            page.InputLatches[3].Edge = "Falling";

            EmbeddedIOObject config = DeviceInfo.Instance.FindObject<EmbeddedIOObject>(o => true);
            Assert.Equal(filters, page.InputFilters.Count);
            Assert.Equal(latches, page.InputLatches.Count);
            Assert.Equal("DC 2 ms", config.InputFilters[1].FilterTime);
            Assert.True(config.InputLatches[3].Enabled);
            Assert.False(config.InputLatches[3].RisingEdge);
            Assert.True(DeviceInfo.Instance.IsModified);
        }

        [Fact]
        public void EmbeddedIO820PageWritesFiltersAndAnalogGainOffset()
        {
            // This catalog has analog inputs and outputs, so the page shows gain and offset rows
            // alongside the filters.
            Project.Load("Micro820-20QWB");
            EmbeddedIOViewModel820 page = Loaded(new EmbeddedIOViewModel820(DeviceInfo.Instance, controller));

            page.InputFilters[0].FilterTime = "DC 16 ms";
            page.AnalogInputs[2].Offset = 0.5;
            page.AnalogOutputs[0].Gain = 2.0;

            EmbeddedIOObject config = DeviceInfo.Instance.FindObject<EmbeddedIOObject>(o => true);
            Assert.Equal("DC 16 ms", config.InputFilters[0].FilterTime);
            Assert.Equal(0.5, config.AnalogInputs[2].Offset);
            Assert.Equal(2.0, config.AnalogOutputs[0].Gain);
        }

        [Fact]
        public void EmbeddedIO810PageShowsTheDigitalInputsAndWritesAnalogGain()
        {
            // Uses the catalog the constructor loaded. DigitalInputs holds display labels, the
            // last of which is "Input 7".
            EmbeddedIOViewModel810 page = Loaded(new EmbeddedIOViewModel810(DeviceInfo.Instance, controller));

            page.AnalogInputs[1].Gain = 1.5;

            Assert.Equal("Input 7", page.DigitalInputs.Last());
            Assert.Equal(1.5, DeviceInfo.Instance.FindObject<EmbeddedIOObject>(o => true).AnalogInputs[1].Gain);
        }

        /// <summary>
        /// The first row is offline with values that are not in the lists. The second row uses
        /// listed values but is online. Both must be refused.
        /// </summary>
        [Theory]
        [InlineData("DC 3 ms", "Sideways", false)]
        [InlineData("DC 2 ms", "Falling", true)]
        public void EmbeddedIORejectsUnlistedChoicesAndOnlineEdits(string filterTime, string edge, bool online)
        {
            Project.Load("Micro850-24QWB");
            EmbeddedIOViewModel830 page = Loaded(new EmbeddedIOViewModel830(DeviceInfo.Instance, controller));
            // Going online after the page is built, as in the LCD test, shows that the check is
            // made on each edit.
            controller.IsOnline = online;

            page.InputFilters[0].FilterTime = filterTime;
            page.InputLatches[0].Edge = edge;

            // "DC 8 ms" and "Rising" are the first row's starting values. They are still there
            // after both attempts.
            Assert.Equal("DC 8 ms", page.InputFilters[0].FilterTime);
            Assert.Equal("Rising", page.InputLatches[0].Edge);
            Assert.False(DeviceInfo.Instance.IsModified);
        }

        [Fact]
        public void EmbeddedIOUndoRedoRebuildsTheRows()
        {
            Project.Load("Micro850-24QWB");
            EmbeddedIOViewModel830 page = Loaded(new EmbeddedIOViewModel830(DeviceInfo.Instance, controller));
            // A replacement object is built directly with one changed filter, then loaded as undo
            // or redo would load it.
            var other = new EmbeddedIOObject(14, 8, 0, 0);
            other.InputFilters[2].FilterTime = "DC 1 ms";
            Project.Load("Micro850-24QWB", other);

            // Reloading rebuilds the filter rows from the replacement object, so row 2 now shows
            // "DC 1 ms".
            page.UpdateDataObjects();

            Assert.Equal("DC 1 ms", page.InputFilters[2].FilterTime);
        }

        /// <summary>
        /// Both view models are loaded before the memory card one is attached. The refresh test
        /// later relies on the LCD page refreshing the attached one.
        /// </summary>
        private static LCDModuleViewModel LCDPage()
        {
            var page = new LCDModuleViewModel();
            page.UpdateDataObjects();
            var memoryCard = new SDCardViewModel();
            memoryCard.UpdateDataObjects();
            page.SetMemoryCardViewModel(memoryCard);
            return page;
        }

        private static RemoteLCDViewModel RemoteLCDPage()
        {
            var page = new RemoteLCDViewModel();
            page.UpdateDataObjects();
            return page;
        }

        /// <summary>
        /// Unlike the LCD helpers, this builds nothing itself. It loads an embedded I/O page the
        /// test has already constructed.
        /// </summary>
        private static T Loaded<T>(T page) where T : EmbeddedIOViewModel
        {
            page.UpdateDataObjects();
            return page;
        }
    }
}
