namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using RA.CCW.UI.Framework;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// Presents the identity of the controller of the open project: vendor, catalog number and firmware revision.
    /// </summary>
    public class ConfigPresenter : PresenterBase
    {
        public ConfigPresenter()
        {
            VendorNameProp = new PropDescriptor<string>(this, "Vendor", () => UPModuleCatalog.DefaultVendorName, null);
            CatalogIDProp = new PropDescriptor<string>(this, "Catalog Number", () => Controller == null ? string.Empty : Controller.CatalogID, null);
            FWOSRevProp = new PropDescriptor<string>(this, "Revision", () => Controller == null || Controller.FWOSRevision == null ? string.Empty : Controller.FWOSRevision.ToString(), null);
        }

        public PropDescriptor VendorNameProp { get; private set; }

        public PropDescriptor CatalogIDProp { get; private set; }

        public PropDescriptor FWOSRevProp { get; private set; }

        private static ControllerObject Controller
        {
            get { return DeviceInfo.Instance.Controller; }
        }
    }
}
