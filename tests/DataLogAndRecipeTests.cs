/*
 * Exercises the data log and recipe configuration pages and the two memory card dialogs against
 * the shared project, device model and connected-controller singletons. The constructor loads a
 * fresh project with two global variables and puts the controller online, in program mode, with a
 * card holding two data log files and one recipe file. Dispose puts that shared state back. The
 * Collection attribute keeps these tests from running in parallel with others that touch the same
 * singletons. Page tests go through Open, which loads the page offline; dialog tests build their
 * dialogs directly.
 */
namespace Micro800Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using RA.CCW.CCWShellUtilities;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Datalog;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Recipe;
    using TorvaZa.GarriTia.InfoModelBase;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using Xunit;

    /// <summary>
    /// Issue 15: the data log and recipe pages (through their view models) and their memory card file dialogs.
    /// </summary>
    [Collection("DeviceInfo")]
    public class DataLogAndRecipeTests : IDisposable
    {
        /// <summary>
        /// Each test gets a new class instance, so each gets its own folder name, and Dispose
        /// deletes the folder only if a test created it.
        /// </summary>
        private readonly string destination = Path.Combine(Path.GetTempPath(), "DataLogAndRecipeTests" + Guid.NewGuid().ToString("N"));

        public DataLogAndRecipeTests()
        {
            Project.Load("Micro820-20QWB");
            Micro800Utility.GlobalVariables.Clear();
            Micro800Utility.GlobalVariables.Add("Speed");
            Micro800Utility.GlobalVariables.Add("Level");
            // The three card files are the base for the counts below: one file on each of two days
            // under DataSet1, and one file under Recipe2, for three in all.
            ConnectedController controller = ConnectedController.Instance;
            controller.IsOnline = true;
            controller.IsRunMode = false;
            controller.IsMemoryCardPresent = true;
            controller.MemoryCardFiles.Clear();
            controller.MemoryCardFiles["Datalog/DataSet1/20260102/log1.csv"] = new byte[] { 1 };
            controller.MemoryCardFiles["Datalog/DataSet1/20260103/log2.csv"] = new byte[] { 2 };
            controller.MemoryCardFiles["Recipe/Recipe2/r.csv"] = new byte[] { 3 };
        }

        public void Dispose()
        {
            // Only the online flag, card flag, card files and globals are put back; the run-mode
            // flag is set again by the next constructor.
            ConnectedController.Instance.IsOnline = false;
            ConnectedController.Instance.IsMemoryCardPresent = false;
            ConnectedController.Instance.MemoryCardFiles.Clear();
            Micro800Utility.GlobalVariables.Clear();
            if (Directory.Exists(destination))
            {
                Directory.Delete(destination, true);
            }
        }

        [Fact]
        public void DataSetsAreAddedFilledByDropAndRemovedInTheConfiguration()
        {
            Assert.True(SuperTDB.Instance.IsDatalogSupported);
            DatalogViewModel page = Open<DatalogViewModel>();
            // The first set added is named DataSet1 and becomes the selected set, so the drop
            // below targets it.
            page.AddDataSetCommand.Execute(null);
            page.SelectedVariable = "Speed";
            page.DropVariables(page.SelectedDataSet);

            // The page writes straight into the data log configuration object in DeviceInfo, so
            // the model and the page's own list must both show the dropped variable.
            DataSetConfiguration configuration = DeviceInfo.Instance.FindObject<DataSetConfiguration>(DataSetConfiguration.DatalogClassId);
            Assert.Equal("DataSet1", configuration.DataSets.Single().Name);
            Assert.Equal(new[] { "Speed" }, configuration.DataSets[0].Variables);
            Assert.Equal(new[] { "Speed" }, page.DataSetVariables);

            page.SelectedSetVariable = "Speed";
            page.RemoveVariableCommand.Execute(null);
            // Removing the selected variable and then the selected set clears the model too, not
            // just the view.
            Assert.Empty(configuration.DataSets[0].Variables);
            page.RemoveDataSetCommand.Execute(null);
            Assert.Empty(configuration.DataSets);
        }

        [Fact]
        public void TheRecipePageKeepsItsOwnSetsAndAReloadShowsTheProjectsConfiguration()
        {
            Assert.True(SuperTDB.Instance.IsRecipeSupported);
            RecipeViewModel page = Open<RecipeViewModel>();
            page.AddDataSetCommand.Execute(null);

            // The recipe page stores its sets under the recipe class id and creates no data log
            // configuration.
            Assert.Equal("Recipe1", DeviceInfo.Instance.FindObject<DataSetConfiguration>(DataSetConfiguration.RecipeClassId).DataSets.Single().Name);
            Assert.Null(DeviceInfo.Instance.FindObject<DataSetConfiguration>(DataSetConfiguration.DatalogClassId));

            // Reloading the project drops the recipe set, and UpdateDataObjects must clear both
            // the list and the selection rather than keep stale entries.
            Project.Load("Micro820-20QWB");
            page.UpdateDataObjects();
            Assert.Empty(page.DataSetList);
            Assert.Null(page.SelectedDataSet);
        }

        [Fact]
        public void AfterABuildThePageShowsTheProjectsVariablesAgain()
        {
            DatalogViewModel page = Open<DatalogViewModel>();
            int raised = 0;
            page.evtOnBuildDone += () => raised++;
            // Pressure is added after the page has read its variables, so it can only show up
            // through the build notification.
            Micro800Utility.GlobalVariables.Add("Pressure");

            CCWSingleton.Instance.GetCCWBridgeManager().Publish(CCWBridgeManagerConstants.CCWProjectBuilt);
            // CleanUp runs after the publish, so a count of 1 shows that the single build raised
            // evtOnBuildDone exactly once.
            page.CleanUp();

            Assert.Contains("Pressure", page.VariableList);
            Assert.Equal(1, raised);
        }

        [Fact]
        public void NoMoreThanTenSetsAndNoEditsWhileOnline()
        {
            DatalogViewModel page = Open<DatalogViewModel>();
            for (int i = 0; i < 10; i++)
            {
                page.AddDataSetCommand.Execute(null);
            }

            // Ten sets is the cap, so after ten adds the add command is disabled.
            Assert.False(page.AddDataSetCommand.CanExecute(null));
            // Index 3 holds DataSet4; after it is removed, the next add reuses the lowest free
            // name, DataSet4, rather than DataSet11.
            page.SelectedDataSet = page.DataSetList[3];
            page.RemoveDataSetCommand.Execute(null);
            page.AddDataSetCommand.Execute(null);
            Assert.Equal("DataSet4", page.SelectedDataSet.Name);

            // Open left the page offline; going online must disable removal.
            ConnectedController.Instance.IsOnline = true;
            Assert.False(page.RemoveDataSetCommand.CanExecute(null));
        }

        [Fact]
        public void TheVariableLimitIsTheLimitOfTheSetDroppedOn()
        {
            DatalogViewModel page = Open<DatalogViewModel>();
            page.AddDataSetCommand.Execute(null);
            page.AddDataSetCommand.Execute(null);
            DataSetEntry full = page.DataSetList[0];
            // 128 variables reach one set's limit, while the second set stays empty.
            for (int i = 0; i < 128; i++)
            {
                full.AddVariable("V" + i);
            }

            page.SelectedDataSet = full;
            page.SelectedVariable = "Speed";

            // The limit check takes the target set, not the selected one, so a drop onto the
            // second set still succeeds while the full set is selected.
            Assert.True(page.IsVariableLimitReached(full));
            Assert.False(page.IsVariableLimitReached(page.DataSetList[1]));
            page.DropVariables(page.DataSetList[1]);
            Assert.Equal(new[] { "Speed" }, page.DataSetList[1].Variables);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("Speed")]
        public void ADropOfNoVariableOrOfOneTheSetHoldsAddsNothing(string variable)
        {
            DatalogViewModel page = Open<DatalogViewModel>();
            page.AddDataSetCommand.Execute(null);
            page.SelectedVariable = "Speed";
            page.DropVariables(page.SelectedDataSet);

            // Null means nothing is selected, and Speed is already in the set; either way the set
            // must keep its single variable.
            page.SelectedVariable = variable;
            page.DropVariables(page.SelectedDataSet);

            Assert.Single(page.SelectedDataSet.Variables);
        }

        [Fact]
        public void TheDatalogDialogCountsUploadsAndDeletesTheFilesOfTheChosenDays()
        {
            var dialog = new ManageDatalogViewModel { DestinationPath = destination };
            // Only the date counts, not the time of day: 13:00 on 2 January still matches the one
            // file in folder 20260102.
            dialog.SelectionChanges(new[] { new DateTime(2026, 1, 2, 13, 0, 0) });
            Assert.Equal(1, dialog.FileCount);

            // The upload copies the card path under DestinationPath, one folder per path segment,
            // and leaves the progress display on.
            dialog.UploadCommand.Execute(null);
            Assert.True(File.Exists(Path.Combine(destination, "Datalog", "DataSet1", "20260102", "log1.csv")));
            Assert.True(dialog.ShowProgress);

            // The delete removes only the chosen day's file from the card and counts zero
            // afterwards, leaving the other two of the three files.
            dialog.DeleteCommand.Execute(null);
            Assert.False(ConnectedController.Instance.MemoryCardFiles.ContainsKey("Datalog/DataSet1/20260102/log1.csv"));
            Assert.Equal(0, dialog.FileCount);
            Assert.Equal(2, ConnectedController.Instance.MemoryCardFiles.Count);
        }

        [Fact]
        public void FilesThatCannotBeWrittenAreListedAsFailed()
        {
            // A plain file named blocked sits where the upload needs a folder, so neither of the
            // two selected files can be written.
            Directory.CreateDirectory(destination);
            string blocked = Path.Combine(destination, "blocked");
            File.WriteAllText(blocked, "a file where the folder should go");
            var dialog = new ManageDatalogViewModel { DestinationPath = blocked };
            dialog.SelectionChanges(new[] { new DateTime(2026, 1, 2), new DateTime(2026, 1, 3) });

            dialog.UploadCommand.Execute(null);

            // Both failures are kept in FailedFiles, which enables the details command and appears
            // in the status text.
            Assert.Equal(2, dialog.FailedFiles.Count);
            Assert.True(dialog.DetailsCommand.CanExecute(null));
            Assert.Contains("2 failed", dialog.StatusMessage);
        }

        [Theory]
        [InlineData(true, false, false)]
        [InlineData(false, true, false)]
        [InlineData(true, true, true)]
        public void FilesAreFoundOnlyOnlineWithACardAndDeletedOnlyInProgramMode(bool online, bool card, bool runMode)
        {
            ConnectedController.Instance.IsOnline = online;
            ConnectedController.Instance.IsMemoryCardPresent = card;
            ConnectedController.Instance.IsRunMode = runMode;
            var dialog = new ManageDatalogViewModel();
            dialog.SelectionChanges(new[] { new DateTime(2026, 1, 2), new DateTime(2026, 1, 3) });

            // Only online with a card are files found, giving 2 for the two days; the third row
            // also finds 2 but is in run mode.
            Assert.Equal(online && card ? 2 : 0, dialog.FileCount);
            // No row allows deletion: offline, without a card, or in run mode, DeleteFiles returns
            // 0 and all three card files remain.
            Assert.False(dialog.DeleteCommand.CanExecute(null));
            Assert.Equal(0, dialog.DeleteFiles());
            Assert.Equal(3, ConnectedController.Instance.MemoryCardFiles.Count);
        }

        [Theory]
        [InlineData(0, 9)]
        [InlineData(1, 7)]
        public void AnUploadReplacesAFileThatExistsOnlyWhenAskedTo(int fileOperation, byte expected)
        {
            // The local copy holds 7 and the card copy holds 9, so the byte read back shows which
            // copy survived.
            string target = Path.Combine(destination, "Recipe", "Recipe2", "r.csv");
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.WriteAllBytes(target, new byte[] { 7 });
            ConnectedController.Instance.MemoryCardFiles["Recipe/Recipe2/r.csv"] = new byte[] { 9 };
            // With FileOperationIndex 0 the card file replaces the local one (9); with 1 the
            // existing local file is kept (7).
            var dialog = new ManageRecipeViewModel { DestinationPath = destination, FileOperationIndex = fileOperation, SelectedRecipe = 2 };

            dialog.UploadCommand.Execute(null);

            Assert.Equal(expected, File.ReadAllBytes(target)[0]);
        }

        [Fact]
        public void TheRecipeDialogListsDeletesAndDownloadsTheFilesOfTheChosenRecipe()
        {
            var dialog = new ManageRecipeViewModel();
            // With no recipe selected the list is empty; selecting 2 lists the files under
            // Recipe/Recipe2.
            Assert.Empty(dialog.RecipeFiles);
            dialog.SelectedRecipe = 2;
            Assert.Equal(new[] { "Recipe/Recipe2/r.csv" }, dialog.RecipeFiles);

            dialog.DeleteCommand.Execute(null);
            Assert.Empty(dialog.RecipeFiles);
            Assert.False(ConnectedController.Instance.MemoryCardFiles.ContainsKey("Recipe/Recipe2/r.csv"));

            Directory.CreateDirectory(destination);
            string local = Path.Combine(destination, "new.csv");
            File.WriteAllText(local, "x");
            // A download puts the local file under the selected recipe's folder by its file name
            // alone and returns the count written.
            Assert.Equal(1, dialog.DownloadFiles(new[] { local }));
            Assert.Equal(new[] { "Recipe/Recipe2/new.csv" }, dialog.RecipeFiles);

            // After EndSession, a new search finds nothing.
            dialog.EndSession();
            dialog.SearchFiles();
            Assert.Empty(dialog.RecipeFiles);
        }

        [Fact]
        public void WithoutACardTheRecipeDialogSaysSoAndInRunModeNothingIsDownloaded()
        {
            ConnectedController.Instance.IsMemoryCardPresent = false;
            // The message flag is read from the card state when the dialog is created.
            Assert.True(new ManageRecipeViewModel().IsMemoryCardMessageShown);

            ConnectedController.Instance.IsMemoryCardPresent = true;
            ConnectedController.Instance.IsRunMode = true;
            var dialog = new ManageRecipeViewModel { SelectedRecipe = 2 };
            Assert.False(dialog.IsMemoryCardMessageShown);
            // In run mode the download writes nothing and deletion stays disabled, even though a
            // card is present and a recipe is chosen.
            Assert.Equal(0, dialog.DownloadFiles(new[] { "any.csv" }));
            Assert.False(dialog.DeleteCommand.CanExecute(null));
        }

        private static T Open<T>()
            where T : CCWViewModelBase, new()
        {
            // The constructor leaves the controller online, and the tests show edits are blocked
            // online, so pages are opened offline before UpdateDataObjects reads the project.
            ConnectedController.Instance.IsOnline = false;
            var page = new T();
            page.UpdateDataObjects();
            return page;
        }
    }
}
