namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Datalog
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using RA.CCW.Micro800Controller;

    /// <summary>
    /// View model of the manage data log files dialog: the data log files of the selected dates on the controller's
    /// memory card, uploaded to a folder of the computer or deleted from the card.
    /// </summary>
    public class ManageDatalogViewModel : CCWViewModelBase
    {
        /// <summary>
        /// Folder of the data log files on the memory card: Datalog/&lt;data set&gt;/&lt;yyyyMMdd&gt;/&lt;file&gt;.
        /// </summary>
        public const string DatalogFolder = "Datalog/";

        private readonly List<DateTime> selectedDates = new List<DateTime>();
        private bool showProgress;
        private int fileCount;
        private string destinationPath;
        private string statusMessage;
        private bool isFailedFilesOpen;

        public ManageDatalogViewModel()
        {
            destinationPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            FailedFiles = new ObservableCollection<string>();
            UploadCommand = new RelayCommand(() => Report(UploadFiles(), "uploaded"), () => IsOnline && IsMemoryCardPresent && FileCount > 0);
            DeleteCommand = new RelayCommand(() => Report(DeleteFiles(), "deleted"), () => IsOnline && IsMemoryCardPresent && IsProgramMode && FileCount > 0);
            DetailsCommand = new RelayCommand(() => IsFailedFilesOpen = !IsFailedFilesOpen, () => FailedFiles.Count > 0);
        }

        public RelayCommand UploadCommand { get; private set; }

        public RelayCommand DeleteCommand { get; private set; }

        /// <summary>
        /// Shows or hides the list of the files that failed.
        /// </summary>
        public RelayCommand DetailsCommand { get; private set; }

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

        public bool IsFailedFilesOpen
        {
            get { return isFailedFilesOpen; }
            set { SetProperty(ref isFailedFilesOpen, value); }
        }

        public bool IsMemoryCardMissing
        {
            get { return IsOnline && !IsMemoryCardPresent; }
        }

        public bool IsRunModeWarningShown
        {
            get { return IsOnline && !IsProgramMode; }
        }

        public bool IsOffline
        {
            get { return !IsOnline; }
        }

        public bool ShowProgress
        {
            get { return showProgress; }
            set { SetProperty(ref showProgress, value); }
        }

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

        /// <summary>
        /// Number of data log files of the selected dates.
        /// </summary>
        public int FileCount
        {
            get { return fileCount; }
            private set { SetProperty(ref fileCount, value); }
        }

        public string DestinationPath
        {
            get { return destinationPath; }
            set { SetProperty(ref destinationPath, value); }
        }

        /// <summary>
        /// When true an upload replaces files that exist in the destination; else they are kept.
        /// </summary>
        public bool OverwriteExistingFiles { get; set; }

        /// <summary>
        /// Files that the last upload or delete could not handle.
        /// </summary>
        public ObservableCollection<string> FailedFiles { get; private set; }

        /// <summary>
        /// Takes the dates chosen in the calendar and counts their files.
        /// </summary>
        public void SelectionChanges(IEnumerable<DateTime> dates)
        {
            selectedDates.Clear();
            selectedDates.AddRange(dates.Select(d => d.Date));
            FileCount = GetSelectedFiles().Count;
            OnPropertyChanged(nameof(IsMemoryCardMissing));
            OnPropertyChanged(nameof(IsRunModeWarningShown));
            OnPropertyChanged(nameof(IsOffline));
            UploadCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Copies the files of the selected dates into <see cref="DestinationPath"/>. Returns the number copied.
        /// </summary>
        public int UploadFiles()
        {
            FailedFiles.Clear();
            int copied = 0;
            foreach (string file in GetSelectedFiles())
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
        /// Deletes the files of the selected dates from the memory card (program mode only). Returns the number deleted.
        /// </summary>
        public int DeleteFiles()
        {
            FailedFiles.Clear();
            if (!IsProgramMode)
            {
                return 0;
            }

            List<string> files = GetSelectedFiles();
            foreach (string file in files)
            {
                ConnectedController.Instance.MemoryCardFiles.Remove(file);
            }

            FileCount = GetSelectedFiles().Count;
            DeleteCommand.RaiseCanExecuteChanged();
            UploadCommand.RaiseCanExecuteChanged();
            return files.Count;
        }

        private void Report(int count, string action)
        {
            StatusMessage = string.Format(CultureInfo.CurrentCulture, "{0} file(s) {1}, {2} failed.", count, action, FailedFiles.Count);
            ShowProgress = true;
            DetailsCommand.RaiseCanExecuteChanged();
        }

        private List<string> GetSelectedFiles()
        {
            if (!IsOnline || !IsMemoryCardPresent)
            {
                return new List<string>();
            }

            var days = new HashSet<string>(selectedDates.Select(d => d.ToString("yyyyMMdd", CultureInfo.InvariantCulture)));
            return ConnectedController.Instance.MemoryCardFiles.Keys
                .Where(f => f.StartsWith(DatalogFolder, StringComparison.OrdinalIgnoreCase))
                .Where(f =>
                {
                    string[] parts = f.Split('/');
                    return parts.Length >= 4 && days.Contains(parts[2]);
                })
                .OrderBy(f => f, StringComparer.Ordinal)
                .ToList();
        }
    }
}
