/*
 * Tests the user interrupt view model and its configure dialogs against a freshly loaded Micro850
 * project. They check that adding, editing, cancelling and deleting interrupts reach both the
 * page's list and the UserInterruptObjects kept in DeviceInfo. Each test starts offline with two
 * programs numbered 1 and 2, so a chosen program name becomes the POU number the assertions
 * expect. The Open, AddSti and AddEii helpers build a dialog, link it to the page, choose the
 * group, type and program, then run OkCommand. The constructor and Dispose reset the shared
 * singletons, and the xUnit collection keeps tests that share them from running in parallel.
 */
namespace Micro800Tests
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using RA.CCW.BridgedObjects;
    using RA.CCW.CCWShellUtilities;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.UserInterrupt;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages;
    using Xunit;

    /// <summary>
    /// Issue 14: the user interrupt page (through its view model) and the configure dialogs.
    /// </summary>
    [Collection("DeviceInfo")]
    public class UserInterruptTests : IDisposable
    {
        /// <summary>
        /// Built only after the project has loaded, so it reads that project's interrupt
        /// configuration.
        /// </summary>
        private readonly UserInterruptViewModel page;

        public UserInterruptTests()
        {
            // Adding is refused while online, so every test starts offline whatever an earlier
            // test left behind.
            ConnectedController.Instance.IsOnline = false;
            Micro800Utility.Programs.Clear();
            // The key is the POU number, so choosing Prog1 later must store PouNumber 1.
            Micro800Utility.Programs[1] = "Prog1";
            Micro800Utility.Programs[2] = "Prog2";
            // Loading replaces the configuration that DeviceInfo holds, which has to happen before
            // the page reads it.
            Project.Load("Micro850-24QWB");
            page = new UserInterruptViewModel();
        }

        /// <summary>
        /// Clears the shared state again so a failed test cannot leak an online flag or programs
        /// into the next one.
        /// </summary>
        public void Dispose()
        {
            ConnectedController.Instance.IsOnline = false;
            Micro800Utility.Programs.Clear();
        }

        [Fact]
        public void AddingAnInterruptWritesItToTheConfigurationAndTheList()
        {
            ConfigureInterruptViewModel dialog = AddSti("STI1", "Prog1", "250");

            // The predicate accepts any object, so this takes the first UserInterruptObjects in
            // the device configuration.
            UserInterruptObjects configured = DeviceInfo.Instance.FindObject<UserInterruptObjects>(o => true);
            BridgedInterruptData.InterruptEntry entry = configured.InterruptList.Single();
            Assert.Equal("STI1", entry.InterruptType);
            Assert.Equal(1L, entry.PouNumber);
            // The stored value is a flag and the set point joined by a comma, here False and 250.
            Assert.Equal("False,250", entry.Value);
            Assert.True(dialog.IsClosed);
            Assert.Equal("Prog1", page.Interrupts.Single().ProgramName);
            Assert.False(page.IsNoInterruptConfigured);
        }

        [Fact]
        public void ConfigureLoadsTheInterruptAndApplyWritesTheChange()
        {
            AddSti("STI0", "Prog1", "100");
            int instance = page.Interrupts.Single().InterruptInstance;

            var dialog = new ConfigureInterruptViewModel(page.GetUserInterruptObjects(), instance);
            Assert.Equal("100", dialog.SetPoint);
            // Apply stays disabled until a field differs from the loaded interrupt.
            Assert.False(dialog.ApplyCommand.CanExecute(null));
            dialog.SetPoint = "200";
            dialog.ApplyCommand.Execute(null);

            Assert.Null(dialog.ErrorMessage);
            Assert.Equal("False,200", page.GetUserInterruptObjects().GetSpecificEntryInstance(instance).Value);
        }

        [Fact]
        public void CancelLeavesTheConfigurationUnchanged()
        {
            AddSti("STI0", "Prog1", "100");
            int instance = page.Interrupts.Single().InterruptInstance;

            var dialog = new ConfigureInterruptViewModel(page.GetUserInterruptObjects(), instance);
            dialog.SetPoint = "300";

            // Editing SetPoint without OK or Apply must not touch the stored entry, so the old 100
            // remains.
            Assert.Equal("False,100", page.GetUserInterruptObjects().GetSpecificEntryInstance(instance).Value);
        }

        [Fact]
        public void AddIsRefusedWhenOnlineOrWhenEveryInterruptIsConfigured()
        {
            // CanAddInterrupt returns null when adding is allowed and a non-null result when it is
            // refused.
            Assert.Null(page.CanAddInterrupt());

            ConnectedController.Instance.IsOnline = true;
            Assert.NotNull(page.CanAddInterrupt());
            ConnectedController.Instance.IsOnline = false;

            UserInterruptObjects objects = page.GetUserInterruptObjects();
            // One entry per available interrupt type uses up every slot, which must also refuse
            // adding.
            objects.InterruptList.AddRange(objects.InterruptTypes.Select(t => new BridgedInterruptData.InterruptEntry { InterruptInstance = t.Number, InterruptType = t.Name }));
            Assert.NotNull(page.CanAddInterrupt());
        }

        /// <summary>
        /// Unconfirmed keeps the interrupt and both programs; confirmed without the POU drops only
        /// the interrupt; confirmed with it also removes Prog1, leaving one program.
        /// </summary>
        [Theory]
        [InlineData(false, false, 1, 2)]
        [InlineData(true, false, 0, 2)]
        [InlineData(true, true, 0, 1)]
        public void DeleteFollowsTheConfirmation(bool confirmed, bool deletePou, int interruptsLeft, int programsLeft)
        {
            AddSti("STI0", "Prog1", "100");
            // Stands in for the user's answers, which the page reads after raising the event.
            page.DeleteConfirmationRequested += (sender, e) =>
            {
                page.IsDeleteInterrupt = confirmed;
                page.IsDeletePou = deletePou;
            };

            page.DeleteInterrupt(page.Interrupts.Single().InterruptInstance);

            Assert.Equal(interruptsLeft, page.Interrupts.Count);
            Assert.Equal(interruptsLeft, DeviceInfo.Instance.FindObject<UserInterruptObjects>(o => true).InterruptList.Count);
            Assert.Equal(programsLeft, Micro800Utility.Programs.Count);
        }

        [Fact]
        public void AReloadShowsTheConfigurationOfTheProjectAndNavigationFindsTheProgram()
        {
            AddSti("STI0", "Prog2", "100");
            // The lower-case name still finds Prog2, so the test expects the lookup to ignore
            // case.
            Assert.Equal("STI0", page.GetInterruptWithProgramName("prog2").InterruptType);

            // The reloaded project has no interrupts, and the page only shows that after
            // InitializeInterruptObject rereads it.
            Project.Load("Micro850-24QWB");
            page.InitializeInterruptObject();

            Assert.Empty(page.Interrupts);
            Assert.True(page.IsNoInterruptConfigured);
        }

        /// <summary>
        /// One value is not a number and the other is just above 65535; both must keep the dialog
        /// open and store nothing.
        /// </summary>
        [Theory]
        [InlineData("12a")]
        [InlineData("65536")]
        public void AnInvalidSetPointIsRefused(string setPoint)
        {
            ConfigureInterruptViewModel dialog = AddSti("STI0", "Prog1", setPoint);

            Assert.NotNull(dialog.ErrorMessage);
            Assert.False(dialog.IsClosed);
            Assert.Empty(page.GetUserInterruptObjects().InterruptList);
        }

        [Fact]
        public void AnInterruptWithoutProgramOrWithAProgramInUseIsRefused()
        {
            AddSti("STI0", "Prog1", "100");

            // A missing program is refused with an error instead of adding a second entry.
            Assert.NotNull(AddSti("STI1", null, "100").ErrorMessage);
            // A new dialog must leave out programs that another interrupt already uses.
            var dialog = new ConfigureInterruptViewModel(page.GetUserInterruptObjects());
            Assert.DoesNotContain(dialog.Programs, p => p.Name == "Prog1");
            Assert.Single(page.GetUserInterruptObjects().InterruptList);
        }

        [Fact]
        public void AnEmbeddedInputUsedByAnotherEventInterruptIsRefused()
        {
            // Input 3 is taken by EII0, so EII1 on input 3 fails while input 4 succeeds.
            AddEii("EII0", "Prog1", 3);

            ConfigureInterruptViewModel second = AddEii("EII1", "Prog2", 3);

            Assert.NotNull(second.ErrorMessage);
            Assert.Single(page.GetUserInterruptObjects().InterruptList);
            Assert.Null(AddEii("EII1", "Prog2", 4).ErrorMessage);
        }

        [Fact]
        public void TheEdgeOfAnEventInterruptIsWrittenToTheLatchOfItsInput()
        {
            var embeddedIO = new EmbeddedIOObject(14, 8, 0, 0);
            // Loading with this embedded I/O object makes the dialog write edge settings into its
            // input latches.
            Project.Load("Micro850-24QWB", embeddedIO);
            ConfigureInterruptViewModel dialog = Open("EII", "EII0", "Prog1");
            dialog.SelectedEmbeddedInput = 3;
            Assert.True(dialog.IsEdgeTriggerSupported);

            dialog.RisingEdge = false;
            dialog.OkCommand.Execute(null);

            Assert.False(embeddedIO.InputLatches[3].RisingEdge);
            // Input 2 was not chosen, so its latch keeps the rising edge it started with.
            Assert.True(embeddedIO.InputLatches[2].RisingEdge);
            Assert.True(DeviceInfo.Instance.IsModified);
        }

        /// <summary>
        /// The test drives the WinForms form through its controls and expects the update event to
        /// fire only when a handler is attached.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheOlderWinFormsDialogAddsTheInterruptAndRaisesItsEventOnlyForAListener(bool listening)
        {
            UserInterruptObjects objects = page.GetUserInterruptObjects();
            int raised = 0;
            using (var form = new ConfigureInterruptForm(objects))
            {
                if (listening)
                {
                    form.evtUpdateDataContext += () => raised++;
                }

                form.Show();
                Control(form, "comboBoxGroup").SelectedIndex = 0;
                ComboBox program = Control(form, "comboBoxProgram");
                // Index 0 is Prog1, so the stored entry must carry PouNumber 1.
                program.SelectedIndex = 0;
                ((Button)form.Controls.Find("btnOK", true).Single()).PerformClick();
            }

            Assert.Equal(listening ? 1 : 0, raised);
            Assert.Single(objects.InterruptList);
            Assert.Equal(1L, objects.InterruptList[0].PouNumber);
        }

        [Fact]
        public void TheOlderWinFormsDialogOpensWithNoChoiceWhenEveryGroupIsFull()
        {
            UserInterruptObjects objects = page.GetUserInterruptObjects();
            // Entries set only their instance numbers, which is enough to use up every group.
            objects.InterruptList.AddRange(objects.InterruptTypes.Select(type => new BridgedInterruptData.InterruptEntry { InterruptInstance = type.Number }));
            using (var form = new ConfigureInterruptForm(objects))
            {
                form.Show();
                // With nothing free, the ID list opens with no items to choose.
                Assert.Empty(Control(form, "comboBoxID").Items);
            }
        }

        /// <summary>
        /// Searches child controls recursively; Single throws unless exactly one control has that
        /// name.
        /// </summary>
        private static ComboBox Control(Form form, string name)
        {
            return (ComboBox)form.Controls.Find(name, true).Single();
        }

        private ConfigureInterruptViewModel AddSti(string type, string program, string setPoint)
        {
            ConfigureInterruptViewModel dialog = Open("STI", type, program);
            dialog.SetPoint = setPoint;
            dialog.OkCommand.Execute(null);
            return dialog;
        }

        private ConfigureInterruptViewModel AddEii(string type, string program, int input)
        {
            ConfigureInterruptViewModel dialog = Open("EII", type, program);
            dialog.SelectedEmbeddedInput = input;
            dialog.OkCommand.Execute(null);
            return dialog;
        }

        private ConfigureInterruptViewModel Open(string group, string type, string program)
        {
            var dialog = new ConfigureInterruptViewModel(page.GetUserInterruptObjects());
            // Without this link the page's list would not see entries that the dialog adds.
            dialog.InterruptListUpdated += (sender, e) => page.RefreshInterruptList(e);
            dialog.SelectedGroup = dialog.Groups.Single(g => g.Group == group);
            dialog.SelectedInterruptType = dialog.InterruptTypes.Single(t => t.Name == type);
            // SingleOrDefault gives null for a null or unknown name, which lets tests try an
            // interrupt with no program.
            dialog.SelectedProgram = dialog.Programs.SingleOrDefault(p => p.Name == program);
            return dialog;
        }
    }
}
