/*
 * Loads a project whose expansion I/O configuration has two modules and a custom scan interval of
 * 20, then works it through the expansion I/O root view model, the scan cycle chart and the
 * advanced settings window. The root page writes skip counters into that configuration and raises
 * SkipCounterDataChanged, which the chart and windows follow. A refused edit must leave both the
 * configuration and the DeviceInfo modified flag unchanged.
 */
namespace Micro800Tests
{
    using System.Linq;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ExpansionIORoot;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using Xunit;

    /// <summary>
    /// Issue 13: the expansion I/O root page, its scan cycle chart and its advanced settings window, through the
    /// view models that ExpansionIORootControlCreator and the windows build.
    /// </summary>
    [Collection("DeviceInfo")]
    public class ExpansionIORootPageTests
    {
        /// <summary>
        /// It is kept as a field so tests can assert on the very configuration object that is
        /// handed to Project.Load.
        /// </summary>
        private readonly ExpansionIOConfig config = new ExpansionIOConfig();

        public ExpansionIORootPageTests()
        {
            ConnectedController.Instance.IsOnline = false;
            config.Modules.Add(new ExpansionIOModule("EXP-IQ8"));
            config.Modules.Add(new ExpansionIOModule("EXP-OB8"));
            config.CustomScanInterval = 20;
            Project.Load("Micro850-24QWB", config);
        }

        [Fact]
        public void RootPageShowsTheModulesAndWritesASkipCounter()
        {
            ExpansionIORootViewModel page = Root();
            int changes = 0;
            page.SkipCounterDataChanged += (sender, e) => changes++;

            page.Modules[1].SkipCounter = 3;

            Assert.Equal(new[] { "EXP-IQ8", "EXP-OB8" }, page.Modules.Select(m => m.CatalogNumber));
            // Position counts from one, so the module at index 1 shows position 2, and the
            // interval of 20 is shown as 20 ms.
            Assert.Equal(2, page.Modules[1].Position);
            Assert.Equal("20 ms", page.CustomScanIntervalText);
            Assert.Equal(3, config.Modules[1].SkipCounter);
            Assert.Equal(1, changes);
            Assert.True(DeviceInfo.Instance.IsModified);
        }

        /// <summary>
        /// A negative counter is refused while offline, and even a valid 3 is refused while the
        /// controller is online.
        /// </summary>
        [Theory]
        [InlineData(-1, false)]
        [InlineData(3, true)]
        public void RejectedSkipCounterLeavesTheConfiguration(int value, bool online)
        {
            ExpansionIORootViewModel page = Root();
            ConnectedController.Instance.IsOnline = online;

            page.Modules[0].SkipCounter = value;

            Assert.Equal(0, config.Modules[0].SkipCounter);
            Assert.False(DeviceInfo.Instance.IsModified);
        }

        [Theory]
        [InlineData("Slow priority", true)]
        [InlineData("Fastest", false)]
        public void ScanPriorityWritesOnlyAListedChoice(string value, bool slow)
        {
            ExpansionIORootViewModel page = Root();

            page.ScanPriority = value;
            // SyncInitial is still written after an unlisted choice such as Fastest, which leaves
            // SlowPriority false.
            page.SyncInitial = true;

            Assert.Equal(slow, config.SlowPriority);
            Assert.True(config.SyncInitial);
        }

        [Fact]
        public void UndoRedoRefreshesThePageAndTellsTheWindows()
        {
            ExpansionIORootViewModel page = Root();
            int changes = 0;
            page.SkipCounterDataChanged += (sender, e) => changes++;
            var other = new ExpansionIOConfig();
            other.Modules.Add(new ExpansionIOModule("EXP-IF4"));
            Project.Load("Micro850-24QWB", other);

            // A configuration without a custom interval shows Every program scan. The refresh
            // itself raises SkipCounterDataChanged once, so open windows rebuild.
            page.UpdateDataObjects();

            Assert.Equal("EXP-IF4", page.Modules.Single().CatalogNumber);
            Assert.Equal("Every program scan", page.CustomScanIntervalText);
            Assert.Equal(1, changes);
        }

        [Fact]
        public void ScanCycleChartCountsTheModulesScannedInEachScanAndFollowsChanges()
        {
            ExpansionIORootViewModel page = Root();
            var chart = new ExpansionScanCycleChartViewModel();
            page.SkipCounterDataChanged += (sender, e) => chart.Update();

            // With a skip counter of 1 the second module is scanned every other scan, so the scans
            // alternate between two modules and one: 2, 1, 2, 1.
            page.Modules[1].SkipCounter = 1;

            Assert.Equal(new double[] { 2, 1, 2, 1 }, chart.ModulesScanned.Take(4));
            Assert.Equal(ExpansionScanCycleChartViewModel.ScanCount, chart.ModulesScanned.Count);
            Assert.Equal("20 ms", chart.Interval);
        }

        [Fact]
        public void AdvancedSettingsShowTheCustomScanAndEachModulesSkipCounter()
        {
            var window = new ExpansionAdvancedSettingsViewModel();
            // The window reads the configuration only when Update is called; each entry gives the
            // position, the catalog number and the skip counter.
            config.Modules[0].SkipCounter = 4;

            window.Update();

            Assert.Equal("20 ms", window.CustomScanValue);
            Assert.Equal(new[] { "1. EXP-IQ8: 4", "2. EXP-OB8: 0" }, window.ModuleSettings);
        }

        /// <summary>
        /// Each test gets a page that UpdateDataObjects has bound to the configuration the
        /// constructor loaded.
        /// </summary>
        private static ExpansionIORootViewModel Root()
        {
            var page = new ExpansionIORootViewModel();
            page.UpdateDataObjects();
            return page;
        }
    }
}
