namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Recipe
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using RA.CCW.Micro800Controller;

    /// <summary>
    /// View model of the manage recipe files dialog (and of the recipe download dialog): the files of one of the
    /// ten recipes on the controller's memory card, uploaded to the computer, deleted, or downloaded to the card.
    /// </summary>
    public class ManageRecipeViewModel : CCWViewModelBase
    {
        /// <summary>
        /// Folder of the recipe files on the memory card: Recipe/Recipe&lt;n&gt;/&lt;file&gt;.
        /// </summary>
        public const string RecipeFolder = "Recipe/";

        public const int RecipeCount = 10;

        private int selectedRecipe = 1;
        private string destinationPath;
        private bool isSessionOpen;
        private bool isSessionPending = true;
        private string statusMessage;

        public ManageRecipeViewModel()
        {
            destinationPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            RecipeFiles = new ObservableCollection<string>();
            FailedFiles = new ObservableCollection<string>();
            isSessionOpen = true;
            UploadCommand = new RelayCommand(() => Report(UploadFiles(), "uploaded"), () => !isSessionPending && RecipeFiles.Count > 0);
            DeleteCommand = new RelayCommand(() => Report(DeleteFiles(), "deleted"), () => !isSessionPending && IsProgramMode && RecipeFiles.Count > 0);

            // The session with the controller is opened after the dialog is on screen (through the UI thread's
            // queue); without a UI thread it is opened at once.
            SynchronizationContext context = SynchronizationContext.Current;
            if (context != null)
            {
                context.Post(state => OpenSession(), null);
            }
            else
            {
                OpenSession();
            }
        }

        public RelayCommand UploadCommand { get; private set; }

        public RelayCommand DeleteCommand { get; private set; }

        /// <summary>
        /// True until the session with the controller has checked the memory card.
        /// </summary>
        public bool IsSessionPending
        {
            get { return isSessionPending; }
        }

        /// <summary>
        /// True while the memory card message is to be shown: while checking, and when there is no card.
        /// </summary>
        public bool IsMemoryCardMessageShown
        {
            get { return isSessionPending || (IsOnline && !IsMemoryCardPresent); }
        }

        public string MemoryCardMessage
        {
            get { return isSessionPending ? "Checking the memory card of the controller..." : "The controller has no memory card."; }
        }

        public bool IsOffline
        {
            get { return !IsOnline; }
        }

        /// <summary>
        /// The choices for files that exist in the destination: index 0 replaces them, 1 keeps them.
        /// </summary>
        public IList<string> FileOperations { get; } = new List<string> { "Replace existing files", "Keep existing files" };

        public int FileOperationIndex
        {
            get { return OverwriteExistingFiles ? 0 : 1; }
            set { OverwriteExistingFiles = value == 0; }
        }

        /// <summary>
        /// The result of the last upload or delete.
        /// </summary>
        public string StatusMessage
        {
            get { return statusMessage; }
            private set { SetProperty(ref statusMessage, value); }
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

        public ObservableCollection<string> FailedFiles { get; private set; }

        public bool IsMemoryCardPresent
        {
            get { return ConnectedController.Instance.IsMemoryCardPresent; }
        }

        public bool IsOnline
        {
            get { return ConnectedController.Instance.IsOnline; }
        }

        public bool IsProgramMode
        {
            get { return !ConnectedController.Instance.IsRunMode; }
        }

        public string DestinationPath
        {
            get { return destinationPath; }
            set { SetProperty(ref destinationPath, value); }
        }

        public bool OverwriteExistingFiles { get; set; }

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
            FailedFiles.Clear();
            int copied = 0;
            foreach (string file in RecipeFiles)
            {
                try
                {
                    string target = Path.Combine(destinationPath, file.Replace('/', Path.DirectorySeparatorChar));
                    if (File.Exists(target) && !OverwriteExistingFiles)
                    {
                        continue;
                    }

                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.WriteAllBytes(target, ConnectedController.Instance.MemoryCardFiles[file]);
                    copied++;
                }
                catch (IOException)
                {
                    FailedFiles.Add(file);
                }
                catch (UnauthorizedAccessException)
                {
                    FailedFiles.Add(file);
                }
            }

            return copied;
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

        private void OpenSession()
        {
            isSessionPending = false;
            OnPropertyChanged(nameof(IsSessionPending));
            OnPropertyChanged(nameof(IsMemoryCardMessageShown));
            OnPropertyChanged(nameof(MemoryCardMessage));
            SearchFiles();
        }

        private void Report(int count, string action)
        {
            StatusMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} file(s) {1}, {2} failed.", count, action, FailedFiles.Count);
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
