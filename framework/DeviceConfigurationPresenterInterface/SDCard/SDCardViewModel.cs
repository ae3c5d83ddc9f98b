namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SDCard
{
    using System.Collections.Generic;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The memory module (SD card) page: when the controller loads its project from the module, what a backup
    /// includes, and the backup of the controller's project to the card and its restore from it.
    /// </summary>
    public class SDCardViewModel : ConfigObjectViewModelBase<MemoryModuleConfigObject>
    {
        private string statusMessage;

        public SDCardViewModel()
        {
            LoadModeItems = new List<string> { "Never", "On Error", "Always" };
            BackupCommand = new RelayCommand(() => Backup());
            RestoreCommand = new RelayCommand(() => Restore());
            RefreshCommand = new RelayCommand(UpdateDataObjects);
        }

        public List<string> LoadModeItems { get; private set; }

        /// <summary>
        /// The position of the load mode in LoadModeItems.
        /// </summary>
        public int LoadModeIndex
        {
            get { return Config == null ? 0 : (int)Config.LoadMode; }
            set
            {
                if (value >= 0 && value < LoadModeItems.Count && value != LoadModeIndex)
                {
                    Change(c => c.LoadMode = (MemoryModuleConfigObject.eLoadMode)value);
                }
            }
        }

        /// <summary>
        /// True when the controller always loads the module's project (the page warns about it).
        /// </summary>
        public bool IsLoadAlways
        {
            get { return Config != null && Config.LoadMode == MemoryModuleConfigObject.eLoadMode.Always; }
        }

        public bool LoadEthernetSettings
        {
            get { return Config != null && Config.LoadEthernetSettings; }
            set
            {
                if (value != LoadEthernetSettings)
                {
                    Change(c => c.LoadEthernetSettings = value);
                }
            }
        }

        public bool IncludeLogicalValues
        {
            get { return Config != null && Config.IncludeLogicalValues; }
            set
            {
                if (value != IncludeLogicalValues)
                {
                    Change(c => c.IncludeLogicalValues = value);
                }
            }
        }

        public bool Encryption
        {
            get { return Config != null && Config.Encryption; }
            set
            {
                if (value != Encryption)
                {
                    Change(c => c.Encryption = value);
                }
            }
        }

        /// <summary>
        /// Whether the connected controller has a memory card, as text.
        /// </summary>
        public string CardStatus
        {
            get
            {
                if (!ConnectedController.Instance.IsOnline)
                {
                    return "Controller offline";
                }

                return ConnectedController.Instance.IsMemoryCardPresent ? "Memory card present" : "No memory card";
            }
        }

        /// <summary>
        /// The result of the last backup or restore.
        /// </summary>
        public string StatusMessage
        {
            get { return statusMessage; }
            private set { SetProperty(ref statusMessage, value); }
        }

        public RelayCommand BackupCommand { get; private set; }

        public RelayCommand RestoreCommand { get; private set; }

        /// <summary>
        /// Reads the settings and the card status again.
        /// </summary>
        public RelayCommand RefreshCommand { get; private set; }

        /// <summary>
        /// Copies the controller's project to the memory card, with the memory module settings of this page.
        /// </summary>
        /// <returns>true when the card now holds the backup</returns>
        public bool Backup()
        {
            ConnectedController controller = ConnectedController.Instance;
            if (!CanUseCard() || !Check(controller.Project != null, "The controller holds no project to back up."))
            {
                return false;
            }

            ProjectImage image = controller.Project.Copy();
            image.LoadMode = LoadModeIndex;
            image.LoadEthernetSettings = LoadEthernetSettings;
            image.IncludeLogicalValues = IncludeLogicalValues;
            image.IsEncrypted = Encryption;
            controller.MemoryCardProject = image;
            StatusMessage = "The project was backed up to the memory card.";
            return true;
        }

        /// <summary>
        /// Loads the project backed up on the memory card into the controller; a project for another catalog is refused.
        /// </summary>
        /// <returns>true when the controller now runs the card's project</returns>
        public bool Restore()
        {
            ConnectedController controller = ConnectedController.Instance;
            ProjectImage image = controller.MemoryCardProject;
            if (!CanUseCard() || !Check(image != null, "The memory card holds no project.")
                || !Check(image.CatalogID == controller.CatalogID, "The project on the memory card is for another controller (" + image.CatalogID + ")."))
            {
                return false;
            }

            controller.Project = image.Copy();
            StatusMessage = "The project was restored from the memory card.";
            return true;
        }

        private bool CanUseCard()
        {
            return Check(ConnectedController.Instance.IsOnline, "The controller is offline.")
                && Check(ConnectedController.Instance.IsMemoryCardPresent, "The controller has no memory card.");
        }

        private bool Check(bool condition, string failure)
        {
            if (!condition)
            {
                StatusMessage = failure;
            }

            return condition;
        }
    }
}
