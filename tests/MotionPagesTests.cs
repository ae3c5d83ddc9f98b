/*
 * Tests the motion engine, PTO axis and status monitor view models against one shared project held
 * in the DeviceInfo, MotionConfigPresenter and ConnectedController singletons. The constructor
 * builds two PTO axes and a feedback axis paired to logical ID 1, loads them as a project, and
 * gives the validators the same motion table. Each test binds a page to axis 1 through Page, edits
 * page properties and then reads the axis objects directly, so a refused value shows up as the
 * axis keeping its earlier value. The "DeviceInfo" collection stops xUnit from running these tests
 * in parallel with other classes that reload the same singletons.
 */
namespace Micro800Tests
{
    using System.Linq;
    using RA.CCW.Micro800.Motion;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion;
    using TorvaZa.GarriTia.InfoModelBase;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using Xunit;

    /// <summary>
    /// Issue 5: the motion engine page, the PTO axis pages and the axis status monitor, through the view models that
    /// MotionPageCreator builds (new view model, SetAxis with the presenter's axis, the creator's device properties).
    /// </summary>
    [Collection("DeviceInfo")]
    public class MotionPagesTests
    {
        private readonly CIPMotion motion = new CIPMotion(new MotionTDB(3));
        private readonly CIPFBMotion fbMotion = new CIPFBMotion();
        /// <summary>
        /// Axis 1 is the axis every page edits, because Page always asks the presenter for logical
        /// ID 1.
        /// </summary>
        private readonly CIPMotion.Axis axis = new CIPMotion.Axis(1, "Axis1") { Pto = new CIPMotion.PtoChannel(1) };
        /// <summary>
        /// Pairing to logical ID 1 ties this feedback axis to the axis above, and the limits and
        /// motor-load tests check that shared settings land here.
        /// </summary>
        private readonly FBAxis fbAxis = new FBAxis(2, "FBAxis1") { PairedAxisLogicalID = 1 };

        public MotionPagesTests()
        {
            motion.ConfiguredAxis.Add(axis);
            motion.ConfiguredAxis.Add(new CIPMotion.Axis(3, "Axis2") { Pto = new CIPMotion.PtoChannel(0) });
            fbMotion.Axes.Add(fbAxis);
            Project.Load("Micro850-24QWB", motion, fbMotion);
            // xUnit builds a new instance for each test, so this call runs again per test and
            // hands the static validators this test's motion table.
            MotionValidators.SetMotionTDB(motion.MotionTDB);
        }

        [Fact]
        public void EngineShowsTheConfiguredAxes()
        {
            var engine = new MotionEngineViewModel(motion, fbMotion);
            // Names come back in the order the axes were added to ConfiguredAxis.
            Assert.Equal(new[] { "Axis1", "Axis2" }, engine.ConfiguredAxis.Select(a => a.Name));
            Assert.Equal("FBAxis1", engine.FBAxes.Single().Name);
        }

        [Fact]
        public void GeneralPageRenamesTheAxisAndShowsItsChannelOutputs()
        {
            var page = Page(new MotionAxisGeneralConfigViewModel());
            ushort renamed = 0;
            // The event carries the logical ID of the renamed axis, so renamed becomes 1.
            page.AxisNameChanged += (s, e) => renamed = e.LogicalId;
            page.AxisName = "Conveyor";
            Assert.Equal("Conveyor", axis.Name);
            Assert.Equal(1, renamed);
            // With PTO channel 1, the page gives pulse on output 1, direction on output 4 and
            // touch probe on input 7.
            Assert.Equal("_IO_EM_DO_01", page.PulseOutput);
            Assert.Equal("_IO_EM_DO_04", page.DirectionOutput);
            Assert.Equal("_IO_EM_DI_07", page.TouchProbeInput);
            // The page finds feedback axis 2 through that axis's PairedAxisLogicalID of 1.
            Assert.Equal(2, page.LogicalFBAxisId);
        }

        [Theory]
        [InlineData("")]
        [InlineData("1Axis")]
        [InlineData("Axis__1")]
        [InlineData("axis2")]
        public void GeneralPageRejectsABadNameAndKeepsTheOldOne(string name)
        {
            var page = Page(new MotionAxisGeneralConfigViewModel());
            page.AxisName = name;
            Assert.Equal("Axis1", axis.Name);
            // The page keeps showing the typed text while the axis keeps "Axis1", and the indexer
            // returns an error for the property.
            Assert.Equal(name, page.AxisName);
            Assert.NotNull(page[nameof(page.AxisName)]);
        }

        [Fact]
        public void ChangingThePtoChannelMovesTheOutputsAndTellsTheOtherPages()
        {
            // Only channel 2 is listed as free before any page is built.
            Assert.Equal(new[] { "2" }, MotionConfigPresenter.Instance.GetAvailablePTOs());
            var page = Page(new MotionAxisGeneralConfigViewModel());
            page.RegisterPTOPropertyChangedEvent();
            CIPMotion.Axis moved = null;
            page.PTOChannelChanged += a => moved = a;
            page.PTOChannel = "2";
            // Moving to channel 2 raises PTOChannelChanged with the same axis object and moves the
            // pulse output to output 2.
            Assert.Equal(2, axis.Pto.MotionPtoId);
            Assert.Same(axis, moved);
            Assert.Equal("_IO_EM_DO_02", page.PulseOutput);
            // Choosing the unassigned entry marks the axis unassigned and clears the pulse output
            // to an empty string.
            page.PTOChannel = MotionAxisGeneralConfigViewModel.UnassignedPto;
            Assert.True(axis.IsAxisUnAssigned);
            Assert.Equal(string.Empty, page.PulseOutput);
        }

        [Fact]
        public void DriveEnableCannotUseThePulseOrDirectionOutput()
        {
            var page = Page(new MotionAxisGeneralConfigViewModel());
            page.DriveEnable = true;
            // Output 4 is this axis's direction output (see the general page test), so it is
            // refused and the axis keeps 0; output 6 is accepted.
            page.DriveEnableOutput = 4;
            Assert.Equal(0, axis.DriveEnableOutput);
            page.DriveEnableOutput = 6;
            Assert.True(axis.DriveEnable);
            Assert.Equal(6, axis.DriveEnableOutput);
        }

        [Fact]
        public void LimitsPageWritesHardLimitsAndSharesSoftLimitsWithTheFeedbackAxis()
        {
            var page = Page(new MotionAxisLimitsConfigViewModel());
            // The page only raises PairingInfoChanged, and the writes to the feedback axis
            // asserted below depend on this handler passing the logical ID on to the presenter.
            page.PairingInfoChanged += (s, e) => MotionConfigPresenter.Instance.UpdateFBAxisPairingInfo(e.LogicalID);
            page.HardStop = HardStop.Profile;
            page.LowerHardLimitEnabled = true;
            page.UpperSoftLimitEnabled = true;
            page.UpperSoftLimit = 500;
            Assert.Equal(HardStop.Profile, axis.HardStop);
            Assert.True(axis.LowerHardLimitEnabled);
            // Enabling the lower hard limit shows its input as input 5.
            Assert.Equal("_IO_EM_DI_05", page.LowerHardLimitInput);
            Assert.True(fbAxis.UpperSoftLimitEnabled);
            Assert.Equal(500, fbAxis.UpperSoftLimit);
        }

        [Theory]
        [InlineData(-10, 500, false)]
        [InlineData(500, 500, true)]
        public void LowerSoftLimitMustBeBelowTheUpperWhenBothAreOn(double lower, double upper, bool rejected)
        {
            var page = Page(new MotionAxisLimitsConfigViewModel());
            page.LowerSoftLimitEnabled = true;
            page.UpperSoftLimitEnabled = true;
            // The upper limit is set first so that the lower limit is compared against 500.
            page.UpperSoftLimit = upper;
            page.LowerSoftLimit = lower;
            Assert.Equal(rejected ? 0 : lower, axis.LowerSoftLimit);
            Assert.Equal(rejected, page[nameof(page.LowerSoftLimit)] != null);
        }

        [Theory]
        [InlineData(100, true)]
        [InlineData(0, false)]
        [InlineData(101, false)]
        public void MaxVelocityIsLimitedByTheFastestPulseTrain(double velocity, bool accepted)
        {
            // 100 kHz at 1000 pulses per revolution and 1 mm per revolution gives at most 100 mm/sec.
            var page = Page(new MotionAxisDynamicsConfigViewModel());
            // 50 is a known good value, so a refused velocity leaves 50 on the axis and 50 × 60 =
            // 3000 rpm on the page.
            page.MaxVelocity = 50;
            // 100 is stored and shows as 6000 rpm; 0 and 101 are refused.
            page.MaxVelocity = velocity;
            Assert.Equal(accepted ? velocity : 50, axis.MaxVelocity);
            Assert.Equal(accepted ? velocity * 60 : 3000, page.MaxVelocityRpm);
        }

        [Fact]
        public void DynamicsPageWritesTheProfileAndChecksStartStopVelocityAgainstTheMaximum()
        {
            var page = Page(new MotionAxisDynamicsConfigViewModel());
            page.MaxAcceleration = 250;
            page.EStopType = EStopType.ImmediateStop;
            // 150 is refused, so the axis keeps 0 and the page's Error is set, while the
            // acceleration and stop type above are written.
            page.StartStopVelocity = 150;
            Assert.Equal(250, axis.MaxAcceleration);
            Assert.True(page.IsImmediateStop);
            Assert.Equal(0, axis.StartStopVelocity);
            Assert.NotNull(page.Error);
        }

        [Fact]
        public void MotorLoadPageWritesSettingsAndGivesSharedOnesToThePairedFeedbackAxis()
        {
            var page = Page(new MotionAxisMotorLoadConfigViewModel());
            page.PairingInfoChanged += (s, e) => MotionConfigPresenter.Instance.UpdateFBAxisPairingInfo(e.LogicalID);
            // Steps per revolution and position unit end up on the paired feedback axis, and
            // polarity on the PTO axis; travel 0 and direction mode None are refused, so the axis
            // keeps 1 and Both.
            page.StepsPerRevolution = 2000;
            page.PositionUnit = "inch";
            page.DirectionPolarity = DirectionPolarity.Negative;
            page.TravelPerRevolution = 0;
            page.DirectionMode = DirectionMode.None;
            Assert.Equal(2000u, fbAxis.StepsPerRevolution);
            Assert.Equal("inch", fbAxis.PositionUnit);
            Assert.Equal(DirectionPolarity.Negative, axis.DirectionPolarity);
            Assert.Equal(1, axis.TravelPerRevolution);
            Assert.Equal(DirectionMode.Both, axis.DirectionMode);
        }

        [Fact]
        public void HomingPageWritesTheSearchAndKeepsCreepBelowHomingVelocity()
        {
            var page = Page(new MotionAxisHomingConfigViewModel());
            // These are the input choices the page offers, and 2 is then picked as the home marker
            // input.
            page.SetInputChannel(new ushort[] { 0, 1, 2 });
            page.HomingDirection = HomeDirectionMode.Negative;
            page.HomeMarkerInput = 2;
            // A creep velocity of 20 is refused, so the axis keeps 1 while the page keeps showing
            // 20.
            page.CreepVelocity = 20;
            Assert.Equal(HomeDirectionMode.Negative, axis.HomingDirection);
            Assert.Equal(2, axis.HomeMarkerInput);
            Assert.Equal("_IO_EM_DI_04", page.HomeSwitchInput);
            Assert.Equal(1, axis.CreepVelocity);
            Assert.Equal(20, page.CreepVelocity);
        }

        [Fact]
        public void ARefreshAfterUndoShowsTheReplacedAxisAndDropsRejectedValues()
        {
            var page = Page(new MotionAxisHomingConfigViewModel());
            // -1 is refused and leaves an error on the page.
            page.HomingVelocity = -1;
            var restored = new CIPMotion(motion.MotionTDB);
            restored.ConfiguredAxis.Add(new CIPMotion.Axis(1, "Axis1") { HomingVelocity = 42 });
            // Reloading replaces the axis objects, and the page still holds the old axis until
            // SetAxis gives it the new one, which shows 42 and has no error.
            Project.Load("Micro850-24QWB", restored);
            page.SetAxis(MotionConfigPresenter.Instance.GetAxis(1));
            Assert.Equal(42, page.HomingVelocity);
            Assert.Null(page.Error);
        }

        [Fact]
        public void RenamingAsksTheHostToRelabelTheAxisNode()
        {
            bool published = false;
            ICCWBridgeManager bridge = CCWSingleton.Instance.GetCCWBridgeManager();
            System.Action handler = () => published = true;
            bridge.Subscribe(CCWBridgeManagerConstants.CCWAxisNodeLabelChanged, handler);
            MotionConfigPresenter.Instance.UpdateAxisNodeLabel(3);
            // The handler is removed before asserting so that it does not stay on the shared
            // bridge for later tests.
            bridge.Unsubscribe(CCWBridgeManagerConstants.CCWAxisNodeLabelChanged, handler);
            Assert.True(published);
            // Besides publishing, the presenter stores the logical ID 3 on the bridge under the
            // same key.
            Assert.Equal((ushort)3, bridge.GetValue(CCWBridgeManagerConstants.CCWAxisNodeLabelChanged));
        }

        [Fact]
        public void StatusMonitorReadsTheControllerOnlyWhileVisibleAndOnline()
        {
            // The controller has a status only for Axis1, stored before the monitor is built.
            ConnectedController.Instance.AxisStatuses["Axis1"] = new AxisStatus { State = "Moving", ActualPosition = 12.5, Homed = true };
            var monitor = Page(new MotionPTOFBAxisStatusMonitorViewModel());
            // PTO axes come first, then feedback axes.
            Assert.Equal(new[] { "Axis1", "Axis2", "FBAxis1" }, monitor.AxisNames);
            ConnectedController.Instance.IsOnline = true;
            // The status is read only once the monitor is visible and the controller is online.
            monitor.OnVisibilityChanged(true);
            Assert.Equal(12.5, monitor.Status.ActualPosition);
            fbAxis.PositionUnit = "degree";
            monitor.SelectedAxisName = "FBAxis1";
            // FBAxis1 has no status entry, so Status is null, and the unit is taken from the
            // feedback axis.
            Assert.Null(monitor.Status);
            Assert.Equal("degree", monitor.PositionUnit);
            monitor.OnVisibilityChanged(false);
            ConnectedController.Instance.IsOnline = false;
            monitor.SelectedAxisName = "Axis1";
            // Hidden and offline, the monitor reads nothing even for Axis1, which has a status.
            Assert.Null(monitor.Status);
        }

        /// <summary>
        /// Binds a page to axis 1 the way MotionPageCreator does, and gives general pages the
        /// device's PTO, input and output choices; other page types need only the axis.
        /// </summary>
        private T Page<T>(T viewModel) where T : MotionConfigViewModel
        {
            viewModel.SetAxis(MotionConfigPresenter.Instance.GetAxis(1));
            var general = viewModel as MotionAxisGeneralConfigViewModel;
            if (general != null)
            {
                general.SetDeviceProperties(new[] { "-1", "1", "2" }, new ushort[] { 0, 1, 2, 3 }, new ushort[] { 0, 1, 2, 3, 4, 5, 6 });
            }

            return viewModel;
        }
    }
}
