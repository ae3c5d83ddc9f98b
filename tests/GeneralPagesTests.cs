/*
 * Drives the General, Startup, real-time clock, USB and memory card view models against the shared
 * ConnectedController and the DeviceInfo configuration. Each test checks that an edit reaches the
 * matching configuration object and that live controller state shows on the page. The constructor
 * sets a baseline before every test: the controller is online, a card is present and a fresh
 * project is loaded. Dispose takes the controller offline and removes the card. Every page goes
 * through Loaded, so UpdateDataObjects runs before any property is read or written. The controller
 * and DeviceInfo are process-wide singletons, so the "DeviceInfo" collection keeps these tests
 * from running alongside other classes that share them.
 */
namespace Micro800Tests
{
    using System;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.General;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.RTC;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SDCard;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Startup;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.USBPort;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using Xunit;

    /// <summary>
    /// Issue 3: the General, Startup, real-time clock, USB and memory card pages, through the view models their
    /// creators build (each creator makes the view model, calls UpdateDataObjects and binds it).
    /// </summary>
    [Collection("DeviceInfo")]
    public class GeneralPagesTests : IDisposable
    {
        /// <summary>
        /// The singleton keeps its values from one test to the next, so anything a test depends on
        /// has to be set again in the constructor or in the test itself.
        /// </summary>
        private readonly ConnectedController controller = ConnectedController.Instance;

        /// <summary>
        /// xUnit builds a new instance for every test, so this baseline is applied before each one.
        /// The controller and its project image carry the same catalog ID, which the restore tests
        /// depend on.
        /// </summary>
        public GeneralPagesTests()
        {
            controller.IsOnline = true;
            controller.IsMemoryCardPresent = true;
            controller.CatalogID = "Micro850-24QWB";
            controller.Project = new ProjectImage { CatalogID = "Micro850-24QWB", ProjectVersion = "21.011" };
            // An empty card at the start means a later ProjectVersion check can only see a backup
            // made in that same test.
            controller.MemoryCardProject = null;
            // Loading replaces the whole configuration. The rejected-edit tests assert that
            // IsModified is false afterwards, so they rely on a fresh load leaving it unset.
            Project.Load("Micro850-24QWB");
            DeviceInfo.Instance.Controller.Name = "Ctrl_1";
        }

        /// <summary>
        /// Only the online and card flags are reset here. Run mode, the clock and the USB values
        /// are set again by whichever test needs them, or reset in its own finally block.
        /// </summary>
        public void Dispose()
        {
            controller.IsOnline = false;
            controller.IsMemoryCardPresent = false;
        }

        [Fact]
        public void GeneralPageShowsTheControllerAndWritesNameAndDescription()
        {
            controller.BootRevision = "3.002";
            controller.FirmwareRevision = "21.011";
            controller.IsProjectEmbedded = true;
            // The page shows the revisions the controller reports at load time, so they are set on
            // the controller before the page is built.
            GeneralViewModel page = Loaded(new GeneralViewModel(ControllerPresenter.Instance));

            page.Name = "Line_2";
            page.Description = "Packing line";

            // The name and description setters write straight into DeviceInfo and mark it
            // modified. No separate apply step is needed.
            Assert.Equal("Line_2", DeviceInfo.Instance.Controller.Name);
            Assert.Equal("Packing line", DeviceInfo.Instance.Controller.Description);
            Assert.True(DeviceInfo.Instance.IsModified);
            Assert.Equal("Micro850-24QWB", page.CatalogID);
            Assert.Equal("21.011", page.FirmwareRevision);
            Assert.Equal("3.002", page.BootRevision);
            // Because IsProjectEmbedded is true, ControllerFirmwareText adds a suffix to the
            // firmware revision: "21.011" becomes "21.011 (project source embedded)".
            Assert.Equal("21.011 (project source embedded)", page.ControllerFirmwareText);
        }

        /// <summary>
        /// Three names that must be refused: an empty string, a name with a space, and a name with
        /// a colon.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("a b")]
        [InlineData("x:y")]
        public void GeneralPageRejectsABadNameAndKeepsTheOldOne(string name)
        {
            GeneralViewModel page = Loaded(new GeneralViewModel(ControllerPresenter.Instance));

            page.Name = name;

            // After a refused name the controller keeps the "Ctrl_1" the constructor set, and the
            // configuration is still unmodified.
            Assert.Equal("Ctrl_1", DeviceInfo.Instance.Controller.Name);
            Assert.False(DeviceInfo.Instance.IsModified);
        }

        [Fact]
        public void StartupPageWritesTheStartupSettings()
        {
            StartupViewModel page = Loaded(new StartupViewModel());

            page.PowerUpInRunMode = true;
            page.FaultOverride = true;

            // The always-true predicate returns the first StartupConfigObject found, which holds
            // the page's writes.
            StartupConfigObject config = DeviceInfo.Instance.FindObject<StartupConfigObject>(o => true);
            Assert.True(config.PowerUpInRunMode);
            Assert.True(config.FaultOverride);
            Assert.True(DeviceInfo.Instance.IsModified);
        }

        [Fact]
        public void UndoRedoRefreshesAPageFromTheNewConfiguration()
        {
            StartupViewModel page = Loaded(new StartupViewModel());
            page.PowerUpInRunMode = true;

            // Loading a replacement StartupConfigObject has the same effect as undo or redo
            // swapping the object. The page keeps showing the old object until UpdateDataObjects
            // runs again.
            Project.Load("Micro850-24QWB", new StartupConfigObject { FaultOverride = true });
            page.UpdateDataObjects();

            // PowerUpInRunMode comes back false because the replacement object never had it set.
            // The true value written at the start of the test was on the object that has since
            // been replaced.
            Assert.False(page.PowerUpInRunMode);
            Assert.True(page.FaultOverride);
        }

        [Fact]
        public void ClockPageShowsBatteryAndClockOfTheController()
        {
            controller.IsBatteryLow = true;
            // The clock carries seconds (7:08:09), but the check at minute precision compares
            // against 7:08:00.
            controller.ClockDateTime = new DateTime(2030, 5, 6, 7, 8, 9);

            RealTimeClockViewModel page = Loaded(new RealTimeClockViewModel());

            Assert.Equal("Low", page.BatteryStatus);
            Assert.Equal(new DateTime(2030, 5, 6, 7, 8, 0), Minute(page.ControllerDateTime));
            // BatteryStatus is read from the controller each time, so going offline changes it on
            // the same page without a reload.
            controller.IsOnline = false;
            Assert.Equal("Not Available", page.BatteryStatus);
        }

        [Fact]
        public void SetDateTimeOkSetsTheControllerClockToThePickedDateAndTime()
        {
            RealTimeClockViewModel page = OpenSetDateTime();
            page.SelectedDate = new DateTime(2031, 2, 3);
            page.Hours = 14;
            page.Minutes = 15;
            // Seconds are set, but the checks below go through Minute, so only the date, hour and
            // minute must match.
            page.Seconds = 16;

            // SetControllerClock returns true when the picked date and time are accepted. It
            // updates both the controller clock and the page's ControllerDateTime.
            Assert.True(page.SetControllerClock());

            Assert.Equal(new DateTime(2031, 2, 3, 14, 15, 0), Minute(controller.ClockDateTime));
            Assert.Equal(new DateTime(2031, 2, 3, 14, 15, 0), Minute(page.ControllerDateTime));
        }

        [Fact]
        public void SetDateTimeWithTheComputersTimeSetsTheControllerClockToNow()
        {
            // A year far from the present means the one-minute check below can only pass if the
            // clock was really changed.
            controller.ClockDateTime = new DateTime(2040, 1, 1);
            RealTimeClockViewModel page = OpenSetDateTime();
            page.UseComputersCurrentTime = true;

            Assert.True(page.SetControllerClock());

            // Duration makes the difference positive, so the clock may be up to a minute either
            // side of local time.
            Assert.True((controller.ClockDateTime - DateTime.Now).Duration() < TimeSpan.FromMinutes(1));
        }

        /// <summary>
        /// The rows cover a date before the accepted years, a date after them, hour 24, minute 60,
        /// and a row of zeros that stands for no date being picked.
        /// </summary>
        [Theory]
        [InlineData(1999, 12, 31, 10, 0)]
        [InlineData(2099, 1, 1, 10, 0)]
        [InlineData(2031, 1, 1, 24, 0)]
        [InlineData(2031, 1, 1, 10, 60)]
        [InlineData(0, 0, 0, 10, 0)]
        public void SetDateTimeRefusesADateOrTimeOutOfRangeAndLeavesTheClock(int year, int month, int day, int hours, int minutes)
        {
            controller.ClockDateTime = new DateTime(2040, 1, 1);
            RealTimeClockViewModel page = OpenSetDateTime();
            // Year zero cannot be built as a DateTime, so that row sets SelectedDate to null
            // instead.
            page.SelectedDate = year == 0 ? (DateTime?)null : new DateTime(year, month, day);
            page.Hours = hours;
            page.Minutes = minutes;

            Assert.False(page.SetControllerClock());

            // After a refused set, the controller still reads the 2040 the test started with.
            Assert.Equal(2040, controller.ClockDateTime.Year);
        }

        [Fact]
        public void ClockInRunModeIsSetOnlyWhenTheProjectAllowsIt()
        {
            // The try/finally resets run mode because Dispose does not. Without it, later tests
            // that set the clock would start in run mode.
            controller.IsRunMode = true;
            controller.ClockDateTime = new DateTime(2040, 1, 1);
            RealTimeClockViewModel page = OpenSetDateTime();
            page.SelectedDate = new DateTime(2031, 2, 3);
            try
            {
                Assert.False(page.SetControllerClock());
                Assert.Equal(2040, controller.ClockDateTime.Year);

                // Setting AllowClockChangeInRunMode writes the RTCConfigObject. The same call to
                // SetControllerClock that was just refused then succeeds.
                page.AllowClockChangeInRunMode = true;

                Assert.True(DeviceInfo.Instance.FindObject<RTCConfigObject>(o => true).AllowClockChangeInRunMode);
                Assert.True(page.SetControllerClock());
                Assert.Equal(2031, controller.ClockDateTime.Year);
            }
            finally
            {
                controller.IsRunMode = false;
            }
        }

        [Fact]
        public void UsbPageShowsThePortStateAndDisableWritesTheSetting()
        {
            // Status and BusSpeed come from the controller, so both are set before the page is
            // built.
            controller.IsUsbConnected = true;
            controller.UsbBusSpeed = "Full Speed";
            USBPortViewModel page = Loaded(new USBPortViewModel());

            page.IsDisabled = true;

            Assert.Equal("Connected", page.Status);
            Assert.Equal("Full Speed", page.BusSpeed);
            // IsDisabled is the opposite of IsEnabled. Setting it true stores IsEnabled false in
            // the USB port configuration and on the page.
            Assert.False(DeviceInfo.Instance.FindObject<USBPortConfigObject>(o => true).IsEnabled);
            Assert.False(page.IsEnabled);
            // Status is read live, like the battery status, so it changes as soon as the
            // controller goes offline.
            controller.IsOnline = false;
            Assert.Equal("Not Available", page.Status);
        }

        [Fact]
        public void MemoryCardPageWritesItsSettingsAndRefusesAnUnknownLoadMode()
        {
            SDCardViewModel page = Loaded(new SDCardViewModel());

            page.LoadModeIndex = 2;
            page.LoadEthernetSettings = true;
            page.IncludeLogicalValues = true;
            page.Encryption = true;
            // Index 3 is not a load mode, so the write is refused. The index-2 value stays, and
            // the check below shows it maps to eLoadMode.Always.
            page.LoadModeIndex = 3;

            MemoryModuleConfigObject config = DeviceInfo.Instance.FindObject<MemoryModuleConfigObject>(o => true);
            Assert.Equal(MemoryModuleConfigObject.eLoadMode.Always, config.LoadMode);
            Assert.True(page.IsLoadAlways);
            Assert.True(config.LoadEthernetSettings && config.IncludeLogicalValues && config.Encryption);
        }

        [Fact]
        public void BackupCopiesTheControllersProjectToTheCardAndRestoreLoadsItBack()
        {
            SDCardViewModel page = Loaded(new SDCardViewModel());
            page.IncludeLogicalValues = true;

            // Backup copies the controller's project, including the IncludeLogicalValues choice,
            // into MemoryCardProject. Clearing Project before Restore proves that the project
            // checked afterwards came from the card.
            page.BackupCommand.Execute(null);
            controller.Project = null;
            page.RestoreCommand.Execute(null);

            Assert.Equal("21.011", controller.MemoryCardProject.ProjectVersion);
            Assert.True(controller.MemoryCardProject.IncludeLogicalValues);
            Assert.Equal("21.011", controller.Project.ProjectVersion);
            Assert.Equal("The project was restored from the memory card.", page.StatusMessage);
        }

        [Theory]
        [InlineData(false, true, "The controller is offline.")]
        [InlineData(true, false, "The controller has no memory card.")]
        public void BackupAndRestoreNeedTheControllerOnlineWithACard(bool online, bool card, string message)
        {
            controller.IsOnline = online;
            controller.IsMemoryCardPresent = card;
            // The card image has no ProjectVersion, so a non-null version afterwards would show
            // that a refused backup still wrote to the card.
            controller.MemoryCardProject = new ProjectImage { CatalogID = "Micro850-24QWB" };
            SDCardViewModel page = Loaded(new SDCardViewModel());

            Assert.False(page.Backup());
            Assert.False(page.Restore());

            Assert.Equal(message, page.StatusMessage);
            Assert.Null(controller.MemoryCardProject.ProjectVersion);
            // The constructor's project is untouched, so the refused restore did not replace it
            // either.
            Assert.Equal("21.011", controller.Project.ProjectVersion);
        }

        [Fact]
        public void BackupWithoutAProjectAndRestoreOfAnotherCatalogAreRefused()
        {
            SDCardViewModel page = Loaded(new SDCardViewModel());
            // The running project object is kept so Assert.Same can prove the refused restore left
            // that very instance in place.
            ProjectImage running = controller.Project;
            // The card holds an image for a different catalog, which is what makes Restore refuse
            // it.
            controller.MemoryCardProject = new ProjectImage { CatalogID = "Micro820-20QWB" };

            Assert.False(page.Restore());
            Assert.Same(running, controller.Project);
            Assert.Contains("another controller", page.StatusMessage);

            // With no running project, Backup has nothing to copy and returns false. The card
            // keeps the other catalog's image.
            controller.Project = null;
            Assert.False(page.Backup());
            Assert.Equal("Micro820-20QWB", controller.MemoryCardProject.CatalogID);
        }

        /// <summary>
        /// The same step each page creator performs: the data objects are loaded before the page is
        /// handed back.
        /// </summary>
        private static T Loaded<T>(T page) where T : CCWViewModelBase
        {
            page.UpdateDataObjects();
            return page;
        }

        /// <summary>
        /// Drops seconds and anything smaller, so clock values taken a moment apart still compare
        /// equal within the same minute.
        /// </summary>
        private static DateTime Minute(DateTime value)
        {
            return new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0);
        }

        /// <summary>
        /// What SetDateTimeWindow does when it opens over the page's view model.
        /// </summary>
        private static RealTimeClockViewModel OpenSetDateTime()
        {
            // The computer-time option is turned off and SetDefaultTime fills in the time fields.
            // The date is then taken from the controller clock, so each test only changes the
            // fields it is checking.
            RealTimeClockViewModel page = Loaded(new RealTimeClockViewModel());
            page.UseComputersCurrentTime = false;
            page.SetDefaultTime();
            page.SelectedDate = page.ControllerDateTime;
            return page;
        }
    }
}
