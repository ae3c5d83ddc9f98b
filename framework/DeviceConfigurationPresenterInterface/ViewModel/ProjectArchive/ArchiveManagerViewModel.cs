namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ProjectArchive
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using TorvaZa.GarriTia.Micro800.ProjectSolutionManager;

    /// <summary>
    /// Asks the window to apply the compatibility check state to its check list.
    /// </summary>
    public delegate void RequestCheckedCompatbilityItemsHandler(bool isCCCompatibilityChecked);

    /// <summary>
    /// Asks the window to read the checked lines of its banks list.
    /// </summary>
    public delegate void RequestCheckedBanksItemsHandler();

    /// <summary>
    /// Asks the window to close.
    /// </summary>
    public delegate void CloseWindowHandler(object sender);

    /// <summary>
    /// View model of the archive manager: the archive history of the open project (kept in an information file beside
    /// the project, one archive per line), its descriptions, and the Go To / Delete / Archive / Close actions.
    /// </summary>
    public class ArchiveManagerViewModel : CCWViewModelBase
    {
        /// <summary>
        /// The host product an archive may have to stay compatible with.
        /// </summary>
        public const string HostItemName = "Host (Studio 5000 Logix Designer)";

        private const string InfoFileName = "ArchiveInfo.txt";
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private ProjectArchiveItem selectedArchive;
        private string newArchiveDescription = string.Empty;

        public ArchiveManagerViewModel()
        {
            Archives = new ObservableCollection<ProjectArchiveItem>();
            CompatibilityChecklist = new ObservableCollection<Micro800ProjectCompatibilityChecklist>();
            BanksListing = new ObservableCollection<Micro800BanksListing>();
            GoToCommand = new RelayCommand(GoToSelectedArchive, () => selectedArchive != null);
            DeleteCommand = new RelayCommand(DeleteSelectedArchive, () => selectedArchive != null);
            ArchiveCommand = new RelayCommand(Archive, () => ArchiveFolder != null);
            CloseCommand = new RelayCommand(Close);
        }

        public event CloseWindowHandler CloseWindow;

        public event RequestCheckedCompatbilityItemsHandler RequestCheckedCompatbilityItemsEvent;

        public event RequestCheckedBanksItemsHandler RequestCheckedBanksItemsEvent;

        public ObservableCollection<ProjectArchiveItem> Archives { get; private set; }

        public ObservableCollection<Micro800ProjectCompatibilityChecklist> CompatibilityChecklist { get; private set; }

        public ObservableCollection<Micro800BanksListing> BanksListing { get; private set; }

        public RelayCommand GoToCommand { get; private set; }

        public RelayCommand DeleteCommand { get; private set; }

        public RelayCommand ArchiveCommand { get; private set; }

        public RelayCommand CloseCommand { get; private set; }

        public ProjectArchiveItem SelectedArchive
        {
            get
            {
                return selectedArchive;
            }

            set
            {
                if (SetProperty(ref selectedArchive, value))
                {
                    GoToCommand.RaiseCanExecuteChanged();
                    DeleteCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Description of the next archive.
        /// </summary>
        public string NewArchiveDescription
        {
            get { return newArchiveDescription; }
            set { SetProperty(ref newArchiveDescription, value ?? string.Empty); }
        }

        /// <summary>
        /// Folder of the archives of the open project; null when no project is open.
        /// </summary>
        public string ArchiveFolder
        {
            get
            {
                string project = ImportExportManager.ProjectFilePath;
                return string.IsNullOrEmpty(project) ? null : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(project)), "Archives");
            }
        }

        /// <summary>
        /// The archive information file; null when no project is open.
        /// </summary>
        public string FileFullPath
        {
            get { return ArchiveFolder == null ? null : Path.Combine(ArchiveFolder, InfoFileName); }
        }

        /// <summary>
        /// Reads the archive history from <see cref="FileFullPath"/>: lines "date|file|description".
        /// </summary>
        public void LoadArchiveInfo()
        {
            Archives.Clear();
            if (FileFullPath == null || !File.Exists(FileFullPath))
            {
                return;
            }

            foreach (string line in File.ReadAllLines(FileFullPath))
            {
                string[] parts = line.Split(new[] { '|' }, 3);
                DateTime date;
                if (parts.Length == 3 && DateTime.TryParseExact(parts[0], DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    Archives.Add(Hook(new ProjectArchiveItem(date, parts[1], parts[2])));
                }
            }

            SelectedArchive = Archives.FirstOrDefault();
        }

        /// <summary>
        /// Refills the compatibility check list and the banks list, then asks the window to apply them.
        /// </summary>
        public void UpdateListings()
        {
            bool allChecked = CompatibilityChecklist.Count > 0 && CompatibilityChecklist.All(c => c.IsItemChecked);
            CompatibilityChecklist.Clear();
            CompatibilityChecklist.Add(new Micro800ProjectCompatibilityChecklist(HostItemName, allChecked));
            BanksListing.Clear();
            foreach (ProjectArchiveItem archive in Archives)
            {
                BanksListing.Add(new Micro800BanksListing(archive.Description, archive.Date));
            }

            RequestCheckedCompatbilityItemsEvent?.Invoke(allChecked);
            RequestCheckedBanksItemsEvent?.Invoke();
        }

        /// <summary>
        /// Archives the open project with <see cref="NewArchiveDescription"/>.
        /// </summary>
        public void Archive()
        {
            if (ArchiveFolder == null)
            {
                return;
            }

            Directory.CreateDirectory(ArchiveFolder);
            DateTime now = DateTime.Now;
            string file = "Archive_" + now.ToString("yyyyMMdd_HHmmss_fff", CultureInfo.InvariantCulture) + Path.GetExtension(ImportExportManager.ProjectFilePath);
            ImportExportManager.ExportProject(Path.Combine(ArchiveFolder, file), false);
            ProjectArchiveItem item = Hook(new ProjectArchiveItem(now, file, NewArchiveDescription));
            Archives.Insert(0, item);
            SelectedArchive = item;
            NewArchiveDescription = string.Empty;
            SaveArchiveInfo();
            UpdateListings();
        }

        /// <summary>
        /// Deletes the selected archive and its file.
        /// </summary>
        public void DeleteSelectedArchive()
        {
            if (selectedArchive == null || ArchiveFolder == null)
            {
                return;
            }

            string path = Path.Combine(ArchiveFolder, selectedArchive.FileName);
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            Archives.Remove(selectedArchive);
            SelectedArchive = Archives.FirstOrDefault();
            SaveArchiveInfo();
            UpdateListings();
        }

        /// <summary>
        /// Puts the selected archive in place of the open project, then closes the window.
        /// </summary>
        public void GoToSelectedArchive()
        {
            if (selectedArchive == null || ArchiveFolder == null)
            {
                return;
            }

            ImportExportManager.ImportProject(Path.Combine(ArchiveFolder, selectedArchive.FileName));
            Close();
        }

        public void Close()
        {
            CloseWindow?.Invoke(this);
        }

        /// <summary>
        /// Saves the history whenever the description of the archive is edited in the grid.
        /// </summary>
        private ProjectArchiveItem Hook(ProjectArchiveItem item)
        {
            item.PropertyChanged += (sender, e) => SaveArchiveInfo();
            return item;
        }

        private void SaveArchiveInfo()
        {
            if (FileFullPath == null)
            {
                return;
            }

            Directory.CreateDirectory(ArchiveFolder);
            File.WriteAllLines(FileFullPath, Archives.Select(a => a.Date.ToString(DateFormat, CultureInfo.InvariantCulture) + "|" + a.FileName + "|" + a.Description));
        }
    }
}
