namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using RA.CCW.Micro800Controller;

    /// <summary>
    /// Base of the manage data log files and manage recipe files view models: the controller state, the destination
    /// folder, the copy of memory card files into it, and the result of the last upload or delete.
    /// </summary>
    public abstract class MemoryCardFilesViewModelBase : CCWViewModelBase
    {
        private string destinationPath;
        private string statusMessage;

        protected MemoryCardFilesViewModelBase()
        {
            destinationPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            FailedFiles = new ObservableCollection<string>();
        }

        public RelayCommand UploadCommand { get; protected set; }

        public RelayCommand DeleteCommand { get; protected set; }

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

        public bool IsOffline
        {
            get { return !IsOnline; }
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
        /// Files that the last upload, delete or download could not handle.
        /// </summary>
        public ObservableCollection<string> FailedFiles { get; private set; }

        /// <summary>
        /// Copies memory card files into <see cref="DestinationPath"/>. Returns the number copied.
        /// </summary>
        protected int CopyToDestination(IEnumerable<string> files)
        {
            FailedFiles.Clear();
            int copied = 0;
            foreach (string file in files)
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

        protected virtual void Report(int count, string action)
        {
            StatusMessage = string.Format(CultureInfo.CurrentCulture, "{0} file(s) {1}, {2} failed.", count, action, FailedFiles.Count);
        }
    }
}
