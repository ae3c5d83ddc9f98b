/*
 * Drives MemoryUsageViewModel with build figures placed on the bridge before each test and cleared
 * in Dispose. Open loads a project holding the shared misc object, so writes made through the page
 * can be checked on misc. The large-model flag is passed to the page from SuperTDB. Dispose calls
 * CleanUp on page, so every test assigns it, through Open or directly. Figures below are traced
 * from the constructor's values: 20000 bytes of data, 40000 of program, 1500 temporary, 1000
 * retentive and 40 retentive blocks.
 */
namespace Micro800Tests
{
    using System;
    using RA.CCW.RunModeDownload;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
    using TorvaZa.GarriTia.InfoModelBase;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using Xunit;

    /// <summary>
    /// Issue 7: the memory usage page, through the view model MemoryPageCreator builds (the IDE's bridge manager, and
    /// retentive memory for large-model controllers); the last build's figures come from the bridge stand-in.
    /// </summary>
    [Collection("DeviceInfo")]
    public class MemoryUsagePageTests : IDisposable
    {
        private readonly ICCWBridgeManager bridge = CCWSingleton.Instance.GetCCWBridgeManager();
        private readonly MiscellaneousConfiguration2 misc = new MiscellaneousConfiguration2();
        private MemoryUsageViewModel page;

        public MemoryUsagePageTests()
        {
            // The page reads the last build from the bridge under BuildMemoryUsage.
            bridge.SetValue(CCWBridgeManagerConstants.BuildMemoryUsage, new BuildMemoryUsage { DataUsed = 20000, ProgramUsed = 40000, TempVarUsed = 1500, RetentiveUsed = 1000, RetentiveBlocksUsed = 40 });
        }

        public void Dispose()
        {
            // CleanUp stops the page reacting to later builds. Then the build figures are removed
            // so no test starts with another test's values.
            page.CleanUp();
            bridge.SetValue(CCWBridgeManagerConstants.BuildMemoryUsage, null);
        }

        [Fact]
        public void PageShowsTheMaximumTheUseOfTheLastBuildAndWhatIsLeft()
        {
            Open("Micro850-24QWB");
            // Program steps are 4 bytes each: 40000 program bytes / 4 = 10000 steps.
            Assert.Equal(98304u, page.MaxMemory);
            Assert.Equal(10000u, page.ProgramSteps);
            // The figures used are the data and program bytes (20000 + 40000 = 60000) and the
            // 1024-byte temporary reservation the page starts with. The figure still available is
            // what remains after these and a further 2048 are taken from the maximum.
            Assert.Equal(98304u - 60000 - 1024 - 2048, page.Available);
            // The 4-bytes-per-step rule converts what is available into program steps.
            Assert.Equal(page.Available / 4, page.AvailableProgramSteps);
            Assert.False(page.IsExceeded);
            Assert.False(page.SupportsRetentiveMemory);
        }

        [Fact]
        public void AProjectTooLargeForTheControllerIsFlagged()
        {
            Open("Micro830-24QWB");
            // misc is changed directly, not through the page. Choosing the Large run-mode-change
            // size then leaves the project larger than the controller.
            misc.TempVarReservedBytes = 4000;
            page.RunModeChangeSize = RMCReserveSpaceSize.Large;
            Assert.True(page.IsExceeded);
            // Available stops at 0 instead of wrapping below zero, and ExceedText reports the
            // 6656-byte shortfall.
            Assert.Equal(0u, page.Available);
            Assert.Equal("The project needs 6656 bytes more than the controller has.", page.ExceedText);
        }

        /// <summary>
        /// 65535 is accepted and 65536 is refused. A refused value keeps the 1024 default, sets
        /// Error and leaves the project unmodified.
        /// </summary>
        [Theory]
        [InlineData(65535u, true)]
        [InlineData(65536u, false)]
        public void TemporaryVariableReservationIsWrittenWhenInRange(uint bytes, bool accepted)
        {
            Open("Micro850-24QWB");
            page.TempVarReservedBytes = bytes;
            Assert.Equal(accepted ? bytes : 1024u, misc.TempVarReservedBytes);
            Assert.Equal(accepted, page.Error == null);
            Assert.Equal(accepted, DeviceInfo.Instance.IsModified);
        }

        [Fact]
        public void TemporaryVariablesAboveTheReservationAreFlagged()
        {
            Open("Micro850-24QWB");
            // 1500 temporary bytes used against the default 1024 reservation is exceeded, with 0
            // free. Raising the reservation to 2000 leaves 2000 - 1500 = 500 free.
            Assert.True(page.TempVarExceeded);
            Assert.Equal(0u, page.TempVarFree);
            page.TempVarReservedBytes = 2000;
            Assert.False(page.TempVarExceeded);
            Assert.Equal(500u, page.TempVarFree);
        }

        [Fact]
        public void RunModeChangeChoiceIsWrittenAndSetsTheMaximumVariableSize()
        {
            Open("Micro850-24QWB");
            page.RunModeChangeSize = RMCReserveSpaceSize.Medium;
            Assert.Equal(RMCReserveSpaceSize.Medium, misc.RmcReserveSpaceSize);
            // Medium allocates 4096 bytes, and the maximum variable size follows that allocation.
            Assert.Equal(4096u, page.RunModeChangeAllocated);
            Assert.Equal(4096u, page.MaxVariableSize);
        }

        [Fact]
        public void AProjectWithoutTheMiscellaneousConfigurationTakesTheInputs()
        {
            Project.Load("Micro850-24QWB");
            // The project is loaded without misc. The first write through the page creates a
            // MiscellaneousConfiguration2, which is then found by its GUID.
            page = new MemoryUsageViewModel(bridge, false);
            page.TempVarReservedBytes = 4096;
            page.RunModeChangeSize = RMCReserveSpaceSize.Large;
            var written = DeviceInfo.Instance.FindObject<MiscellaneousConfiguration2>(SuperTDBConstants.GUID_MiscellaneousConfig2);
            Assert.Equal(4096u, written.TempVarReservedBytes);
            Assert.Equal(RMCReserveSpaceSize.Large, written.RmcReserveSpaceSize);
        }

        [Fact]
        public void LargeModelControllerShowsRetentiveBytesAndBlocks()
        {
            Open("Micro870-24QBB");
            Assert.True(page.SupportsRetentiveMemory);
            // 19480 free plus the 1000 retentive bytes used means this catalog has 20480 retentive
            // bytes. The 40 blocks used leave none free.
            Assert.Equal(19480u, page.RetentiveFree);
            Assert.True(page.RetentiveBlocksExceeded);
            Assert.Equal(0u, page.RetentiveBlocksFree);
        }

        [Fact]
        public void ANewBuildRefreshesThePageUntilItIsCleanedUp()
        {
            Open("Micro850-24QWB");
            int refreshed = 0;
            // Counts PropertyChanged events. One published build raises exactly one event.
            page.PropertyChanged += (s, e) => refreshed++;
            bridge.SetValue(CCWBridgeManagerConstants.BuildMemoryUsage, new BuildMemoryUsage { ProgramUsed = 400 });
            bridge.Publish(CCWBridgeManagerConstants.CCWProjectBuilt);
            Assert.Equal(1, refreshed);
            // The new build reports 400 program bytes, which is 400 / 4 = 100 steps.
            Assert.Equal(100u, page.ProgramSteps);
            page.CleanUp();
            // After CleanUp, a new build no longer reaches the page and the count stays at 1.
            bridge.Publish(CCWBridgeManagerConstants.CCWProjectBuilt);
            Assert.Equal(1, refreshed);
        }

        [Fact]
        public void UndoShowsTheReservationsOfTheReplacedConfiguration()
        {
            Open("Micro850-24QWB");
            // 70000 is out of range, so Error is set. Loading a replacement object and calling
            // UpdateMemoryUsageObject shows 3000 and clears Error.
            page.TempVarReservedBytes = 70000;
            Project.Load("Micro850-24QWB", new MiscellaneousConfiguration2 { TempVarReservedBytes = 3000 });
            page.UpdateMemoryUsageObject();
            Assert.Equal(3000u, page.TempVarReservedBytes);
            Assert.Null(page.Error);
        }

        /// <summary>
        /// Each call replaces page. The large-model flag comes from SuperTDB for the catalog, as
        /// the page creator supplies it.
        /// </summary>
        private void Open(string catalogID)
        {
            Project.Load(catalogID, misc);
            page = new MemoryUsageViewModel(bridge, SuperTDB.Instance.IsLargeModelController(catalogID));
        }
    }
}
