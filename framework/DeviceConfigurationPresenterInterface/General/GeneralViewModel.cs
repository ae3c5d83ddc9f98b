namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.General
{
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The General page of the controller: its name and description, which the user edits, and its identity.
    /// </summary>
    public class GeneralViewModel : CCWViewModelBase
    {
        private readonly ControllerPresenter presenter;

        public GeneralViewModel(ControllerPresenter presenter)
        {
            this.presenter = presenter;
        }

        /// <summary>
        /// The controller name; a name that is blank, holds a space or one of \ / : * ? " &lt; &gt; | is refused.
        /// </summary>
        public string Name
        {
            get { return Controller == null ? string.Empty : Controller.Name; }
            set
            {
                if (IsValidName(value))
                {
                    presenter.SetName(value);
                }

                OnPropertyChanged();
            }
        }

        public string Description
        {
            get { return Controller == null ? string.Empty : Controller.Description; }
            set
            {
                presenter.SetDescription(value);
                OnPropertyChanged();
            }
        }

        public string CatalogID
        {
            get { return Controller == null ? string.Empty : Controller.CatalogID; }
        }

        /// <summary>
        /// The firmware revision the project is configured for, "major.minor".
        /// </summary>
        public string FirmwareRevision
        {
            get { return Controller == null || Controller.FWOSRevision == null ? string.Empty : Controller.FWOSRevision.ToString(); }
        }

        public string VendorName
        {
            get { return UPModuleCatalog.DefaultVendorName; }
        }

        /// <summary>
        /// The lifecycle state of the catalog: every catalog of the families in SuperTDB is active.
        /// </summary>
        public string Lifecycle
        {
            get { return Controller == null ? string.Empty : "Active"; }
        }

        /// <summary>
        /// The boot revision of the connected controller; empty offline.
        /// </summary>
        public string BootRevision
        {
            get { return ConnectedController.Instance.IsOnline ? ConnectedController.Instance.BootRevision : string.Empty; }
        }

        /// <summary>
        /// The firmware revision of the connected controller, and whether the project source is embedded in it;
        /// empty offline.
        /// </summary>
        public string ControllerFirmwareText
        {
            get
            {
                ConnectedController controller = ConnectedController.Instance;
                if (!controller.IsOnline)
                {
                    return string.Empty;
                }

                return controller.FirmwareRevision + (controller.IsProjectEmbedded ? " (project source embedded)" : string.Empty);
            }
        }

        private ControllerObject Controller
        {
            get { return presenter.Controller; }
        }

        public static bool IsValidName(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && !name.Contains(" ") && name.IndexOfAny("\\/:*?\"<>|".ToCharArray()) < 0;
        }

        public override void UpdateDataObjects()
        {
            OnPropertyChanged(string.Empty);
        }
    }
}
