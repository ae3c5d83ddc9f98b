/*
 * Loads a project holding two PTO axes, two feedback axes and one HSC plug-in module, then edits
 * them through the feedback axis pages, the HSC pages and the copy-settings dialogs. The pages
 * write into the same axis and module objects that the fields keep, so the tests assert on those
 * fields directly. A refused value is shown by an earlier value surviving and, on some pages, by
 * an error from the view model's indexer. Pairing links a feedback axis to a PTO axis, and shared
 * settings such as steps per revolution and soft limits pass between the two.
 */
namespace Micro800Tests
{
    using RA.CCW.Micro800.Motion;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using Xunit;

    /// <summary>
    /// Issue 6: the feedback axis pages (through the view models FBAxisPageCreator builds and gives the presenter's
    /// axis), the HSC plug-in page and instruction counters (slot + 1, as their creators pass it) and the
    /// copy-settings dialogs.
    /// </summary>
    [Collection("DeviceInfo")]
    public class FBAxisAndHscPagesTests
    {
        private readonly CIPMotion motion = new CIPMotion(new MotionTDB(3));
        private readonly CIPFBMotion fbMotion = new CIPFBMotion();
        private readonly CIPMotion.Axis axis = new CIPMotion.Axis(1, "Axis1") { Pto = new CIPMotion.PtoChannel(0) };
        private readonly FBAxis fbAxis = new FBAxis(2, "FBAxis1") { AssociateModule = 2 };
        private readonly FBAxis otherFBAxis = new FBAxis(4, "FBAxis2") { EncoderType = "Up/Down", StepsPerRevolution = 500 };
        private readonly UPModuleObject hscModule = new UPModuleObject(1, 0);

        public FBAxisAndHscPagesTests()
        {
            motion.ConfiguredAxis.Add(axis);
            // Id 3 carries the 4000 steps per revolution and the velocity of 7 that pairing and
            // copying are expected to pass on.
            motion.ConfiguredAxis.Add(new CIPMotion.Axis(3, "Axis2") { StepsPerRevolution = 4000, MaxVelocity = 7 });
            fbMotion.Axes.Add(fbAxis);
            fbMotion.Axes.Add(otherFBAxis);
            Project.Load("Micro850-24QWB", motion, fbMotion, hscModule);
        }

        [Fact]
        public void GeneralPageRenamesTheAxisAndWritesItsEncoderType()
        {
            var page = Page(new MotionFBAxisGeneralConfigViewModel());
            ushort renamed = 0;
            // The rename event carries logical id 2. Sine is refused as an encoder type, so
            // Pulse/Direction stays.
            page.FBAxisNameChanged += (s, e) => renamed = e.LogicalId;
            page.AxisName = "Encoder1";
            page.EncoderType = "Pulse/Direction";
            page.EncoderType = "Sine";
            Assert.Equal("Encoder1", fbAxis.Name);
            Assert.Equal(2, renamed);
            Assert.Equal("Pulse/Direction", fbAxis.EncoderType);
            Assert.Equal(2, page.AssociateModule);
        }

        [Fact]
        public void PairingTakesTheSharedSettingsOfThePtoAxisWhichNoOtherAxisMayPairWith()
        {
            var page = Page(new MotionFBAxisGeneralConfigViewModel());
            // Pairing with axis 3 copies its 4000 steps. The second page then offers only keys 0
            // and 1 because 3 is taken, and writing 3 anyway is refused.
            page.PairedAxisLogicalID = 3;
            Assert.Equal(3, fbAxis.PairedAxisLogicalID);
            Assert.Equal(4000u, fbAxis.StepsPerRevolution);
            var other = new MotionFBAxisGeneralConfigViewModel();
            other.SetFBAxis(otherFBAxis);
            Assert.Equal(new ushort[] { 0, 1 }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(other.PairingOptions, o => o.Key)));
            other.PairedAxisLogicalID = 3;
            Assert.Equal(0, otherFBAxis.PairedAxisLogicalID);
        }

        [Fact]
        public void LimitsPageWritesSoftLimitsAndGivesThemToThePairedPtoAxis()
        {
            // The axis is paired with PTO axis 1 before the page is built, so a soft limit written
            // on the feedback axis is expected on that PTO axis as well.
            fbAxis.PairedAxisLogicalID = 1;
            var page = Page(new MotionFBAxisLimitsConfigViewModel());
            page.LowerSoftLimitEnabled = true;
            page.LowerSoftLimit = -25;
            Assert.Equal(-25, fbAxis.LowerSoftLimit);
            Assert.True(axis.LowerSoftLimitEnabled);
            Assert.Equal(-25, axis.LowerSoftLimit);
            Assert.Equal(1, page.PairedAxisLogicalID);
        }

        [Fact]
        public void MotorLoadPageWritesValidSettingsOnly()
        {
            var page = Page(new MotionFBAxisMotorLoadConfigViewModel());
            page.PositionUnit = "degree";
            page.TravelPerRevolution = 360;
            // Zero steps and a blank unit are refused. The axis keeps 1000 and degree, while the
            // page shows the rejected 0 and reports an error for it.
            page.StepsPerRevolution = 0;
            page.PositionUnit = " ";
            Assert.Equal("degree", fbAxis.PositionUnit);
            Assert.Equal(360, fbAxis.TravelPerRevolution);
            Assert.Equal(1000u, fbAxis.StepsPerRevolution);
            Assert.Equal(0u, page.StepsPerRevolution);
            Assert.NotNull(page[nameof(page.StepsPerRevolution)]);
        }

        [Fact]
        public void HscPageWritesTheWorkingModeAndLinksTheAssociatedAxisInFeedbackMode()
        {
            var page = new GeneralHSCViewModel(2);
            Assert.False(page.IsFBMode);
            // Switching to high-speed counter mode turns on feedback mode and links the feedback
            // axis whose associated module is 2. After the module's mode is changed directly,
            // UpdateUPConfigHscMode reads it back into the page.
            page.PluginMode = eMotionHscMode.HighSpeedCounter;
            Assert.Equal(eMotionHscMode.HighSpeedCounter, hscModule.HscMode);
            Assert.True(page.IsFBMode);
            Assert.Equal(2, page.MotionHscVM.LogicalFBAxisID);
            Assert.Equal("FBAxis1", page.MotionHscVM.FBAxisName);
            hscModule.HscMode = eMotionHscMode.Instruction;
            page.UpdateUPConfigHscMode();
            Assert.Equal(eMotionHscMode.Instruction, page.MotionHscVM.WorkingMode);
        }

        [Fact]
        public void CounterPagesWriteTheirOwnCounterOfTheModule()
        {
            var zero = new HscInstructionCounterZeroViewModel(2);
            var one = new HscInstructionCounterOneViewModel(2);
            zero.Mode = 3;
            zero.CounterType = 1;
            zero.InvertZ = 1;
            // A per-pulse value of 0.5 is expected to give 2 pulses per user unit, and the counter
            // one page must leave counter 1's mode at 0.
            zero.PerPulse = 0.5;
            one.UserUnit = "mm";
            one.CyclicPeriod = 250;
            Assert.Equal(3, hscModule.HscCounters[0].Mode);
            Assert.Equal(1, hscModule.HscCounters[0].CounterType);
            Assert.True(hscModule.HscCounters[0].InvertZ);
            Assert.Equal(2, zero.PulsesPerUserUnit);
            Assert.Equal("mm", hscModule.HscCounters[1].UserUnit);
            Assert.Equal(250u, hscModule.HscCounters[1].CyclicPeriod);
            Assert.Equal(0, hscModule.HscCounters[1].Mode);
        }

        [Fact]
        public void AValidPerPulseClearsTheRejectedPulsesPerUserUnit()
        {
            var page = new HscInstructionCounterZeroViewModel(2);
            page.PulsesPerUserUnit = 0;
            Assert.NotNull(page[nameof(page.PulsesPerUserUnit)]);

            // A valid per-pulse value rewrites the derived pulses per user unit and clears the
            // error that the rejected 0 left.
            page.PerPulse = 0.5;

            Assert.Equal(2, hscModule.HscCounters[0].PulsesPerUserUnit);
            Assert.Null(page[nameof(page.PulsesPerUserUnit)]);
        }

        [Theory]
        [InlineData(0u, false)]
        [InlineData(10000u, true)]
        [InlineData(10001u, false)]
        public void CyclicPeriodMustBeFrom1To10000Ms(uint period, bool accepted)
        {
            var page = new HscInstructionCounterZeroViewModel(2);
            page.CyclicPeriod = period;
            // Only 1 to 10000 ms is accepted; a refused value leaves the counter at 100 and sets
            // an error on the page.
            Assert.Equal(accepted ? period : 100u, hscModule.HscCounters[0].CyclicPeriod);
            Assert.Equal(accepted, page[nameof(page.CyclicPeriod)] == null);
        }

        [Fact]
        public void CounterPageOfASlotWithoutModuleChangesNothing()
        {
            // No module sits behind slot 5, so the write goes nowhere: the page keeps showing 0
            // and the project is not marked modified.
            var page = new HscInstructionCounterOneViewModel(5);
            page.CyclicPeriod = 300;
            Assert.Equal(0u, page.CyclicPeriod);
            Assert.False(DeviceInfo.Instance.IsModified);
        }

        [Fact]
        public void PtoCopySettingsCopiesTheChosenAxisButNotItsNameOrChannel()
        {
            var dialog = new PTOCopySettingsFromConfigViewModel(1);
            // The dialog for axis 1 offers only the other PTO axis as a source. Copying takes that
            // axis's velocity and steps but keeps the target's name and PTO channel.
            Assert.Equal(new[] { "Axis2" }, dialog.SourceAxes);
            Assert.True(dialog.Copy());
            Assert.Equal(7, axis.MaxVelocity);
            Assert.Equal(4000u, axis.StepsPerRevolution);
            Assert.Equal("Axis1", axis.Name);
            Assert.Equal(0, axis.Pto.MotionPtoId);
        }

        [Fact]
        public void FeedbackCopySettingsKeepsThePtoAxisSharedSettingsOfAPairedAxis()
        {
            fbAxis.PairedAxisLogicalID = 1;
            var dialog = new CopySettingsFromConfigViewModel(2);
            // The encoder type comes from FBAxis2, but steps per revolution stays 1000 instead of
            // taking 500 because the axis is paired with PTO axis 1. The associated module is not
            // copied.
            dialog.SelectedSource = "FBAxis2";
            Assert.True(dialog.Copy());
            Assert.Equal("Up/Down", fbAxis.EncoderType);
            Assert.Equal(1000u, fbAxis.StepsPerRevolution);
            Assert.Equal(2, fbAxis.AssociateModule);
            Assert.True(DeviceInfo.Instance.IsModified);
        }

        [Fact]
        public void CopySettingsWithoutASourceChangesNothing()
        {
            var dialog = new PTOCopySettingsFromConfigViewModel(1);
            // With no source chosen, Copy returns false and nothing is marked modified.
            dialog.SelectedSource = null;
            Assert.False(dialog.Copy());
            Assert.False(DeviceInfo.Instance.IsModified);
        }

        /// <summary>
        /// Binds a page to the feedback axis the presenter hands out for logical id 2. The tests
        /// then assert on fbAxis, so they expect the presenter to hold that same object.
        /// </summary>
        private T Page<T>(T viewModel) where T : MotionFBAxisConfigViewModel
        {
            viewModel.SetFBAxis(MotionConfigPresenter.Instance.GetFBAxis(2));
            return viewModel;
        }
    }
}
