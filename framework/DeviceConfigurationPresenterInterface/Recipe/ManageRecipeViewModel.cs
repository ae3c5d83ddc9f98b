namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Recipe
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using RA.CCW.Micro800Controller;

    /// <summary>
    /// View model of the manage recipe files dialog (and of the recipe download dialog): the files of one of the
    /// ten recipes on the controller's memory card, uploaded to the computer, deleted, or downloaded to the card.
    /// </summary>
    public class ManageRecipeViewModel : MemoryCardFilesViewModelBase
    {
        /// <summary>
        /// Folder of the recipe files on the memory card: Recipe/Recipe&lt;n&gt;/&lt;file&gt;.
        /// </summary>
        public const string RecipeFolder = "Recipe/";

        public const int RecipeCount = 10;

        private int selectedRecipe = 1;
        private bool isSessionOpen;

        public ManageRecipeViewModel()
        {
            RecipeFiles = new ObservableCollection<string>();
            isSessionOpen = true;
            UploadCommand = new RelayCommand(() => Report(UploadFiles(), "uploaded"), () => RecipeFiles.Count > 0);
            DeleteCommand = new RelayCommand(() => Report(DeleteFiles(), "deleted"), () => IsProgramMode && RecipeFiles.Count > 0);
            SearchFiles();
        }

        /// <summary>
        /// True when the controller is online without a memory card.
        /// </summary>
        public bool IsMemoryCardMessageShown
        {
            get { return IsOnline && !IsMemoryCardPresent; }
        }

        public string MemoryCardMessage
        {
            get { return "The controller has no memory card."; }
        }

        /// <summary>
        /// The recipe whose files are shown, 1..10.
        /// </summary>
        public int SelectedRecipe
        {
            get
            {
                return selectedRecipe;
            }

            set
            {
                if (value >= 1 && value <= RecipeCount && SetProperty(ref selectedRecipe, value))
                {
                    SearchFiles();
                }
            }
        }

        /// <summary>
        /// The recipe numbers to choose from, 1..10.
        /// </summary>
        public IList<int> RecipeNumbers { get; } = Enumerable.Range(1, RecipeCount).ToList();

        public ObservableCollection<string> RecipeFiles { get; private set; }

        /// <summary>
        /// True until <see cref="EndSession"/> closed the controller session of the dialog.
        /// </summary>
        public bool IsSessionOpen
        {
            get { return isSessionOpen; }
        }

        /// <summary>
        /// Lists the files of the selected recipe on the memory card.
        /// </summary>
        public void SearchFiles()
        {
            RecipeFiles.Clear();
            if (!isSessionOpen || !IsOnline || !IsMemoryCardPresent)
            {
                RaiseCommandsChanged();
                return;
            }

            string prefix = RecipeFolder + "Recipe" + selectedRecipe + "/";
            foreach (string file in ConnectedController.Instance.MemoryCardFiles.Keys.Where(f => f.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).OrderBy(f => f, StringComparer.Ordinal))
            {
                RecipeFiles.Add(file);
            }

            RaiseCommandsChanged();
        }

        /// <summary>
        /// Copies the listed files into <see cref="DestinationPath"/>. Returns the number copied.
        /// </summary>
        public int UploadFiles()
        {
            return CopyToDestination(RecipeFiles);
        }

        /// <summary>
        /// Deletes the listed files from the memory card (program mode only). Returns the number deleted.
        /// </summary>
        public int DeleteFiles()
        {
            if (!IsProgramMode)
            {
                return 0;
            }

            List<string> files = RecipeFiles.ToList();
            foreach (string file in files)
            {
                ConnectedController.Instance.MemoryCardFiles.Remove(file);
            }

            SearchFiles();
            return files.Count;
        }

        /// <summary>
        /// Copies files of the computer into the selected recipe's folder on the memory card (program mode only).
        /// Returns the number downloaded.
        /// </summary>
        public int DownloadFiles(IEnumerable<string> localFiles)
        {
            FailedFiles.Clear();
            if (!IsProgramMode || !IsOnline || !IsMemoryCardPresent)
            {
                return 0;
            }

            int count = 0;
            foreach (string localFile in localFiles)
            {
                try
                {
                    ConnectedController.Instance.MemoryCardFiles[RecipeFolder + "Recipe" + selectedRecipe + "/" + Path.GetFileName(localFile)] = File.ReadAllBytes(localFile);
                    count++;
                }
                catch (IOException)
                {
                    FailedFiles.Add(localFile);
                }
            }

            SearchFiles();
            return count;
        }

        private void RaiseCommandsChanged()
        {
            UploadCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Ends the controller session of the dialog.
        /// </summary>
        public void EndSession()
        {
            isSessionOpen = false;
            RecipeFiles.Clear();
        }
    }
}
