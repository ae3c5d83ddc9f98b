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
    public class ManageDatalogViewModel : MemoryCardFilesViewModelBase
    {
        /// <summary>
        /// Folder of the data log files on the memory card: Datalog/&lt;data set&gt;/&lt;yyyyMMdd&gt;/&lt;file&gt;.
        /// </summary>
        public const string DatalogFolder = "Datalog/";

        private readonly List<DateTime> selectedDates = new List<DateTime>();
        private bool showProgress;
        private int fileCount;
        private bool isFailedFilesOpen;

        public ManageDatalogViewModel()
        {
            UploadCommand = new RelayCommand(() => Report(UploadFiles(), "uploaded"), () => IsOnline && IsMemoryCardPresent && FileCount > 0);
            DeleteCommand = new RelayCommand(() => Report(DeleteFiles(), "deleted"), () => IsOnline && IsMemoryCardPresent && IsProgramMode && FileCount > 0);
            DetailsCommand = new RelayCommand(() => IsFailedFilesOpen = !IsFailedFilesOpen, () => FailedFiles.Count > 0);
        }

        /// <summary>
        /// Shows or hides the list of the files that failed.
        /// </summary>
        public RelayCommand DetailsCommand { get; private set; }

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

        public bool ShowProgress
        {
            get { return showProgress; }
            set { SetProperty(ref showProgress, value); }
        }

        /// <summary>
        /// Number of data log files of the selected dates.
        /// </summary>
        public int FileCount
        {
            get { return fileCount; }
            private set { SetProperty(ref fileCount, value); }
        }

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
            return CopyToDestination(GetSelectedFiles());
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

        protected override void Report(int count, string action)
        {
            base.Report(count, action);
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
