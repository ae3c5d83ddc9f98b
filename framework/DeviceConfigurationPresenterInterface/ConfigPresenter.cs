namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System;
    using RA.CCW.UI.Framework;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// Presents the identity of the controller of the open project (vendor, catalog number and firmware revision), or
    /// of another device through the protected constructor; the WinForms page header shows it.
    /// </summary>
    public class ConfigPresenter : PresenterBase
    {
        public ConfigPresenter()
            : this(() => UPModuleCatalog.DefaultVendorName, () => Controller == null ? string.Empty : Controller.CatalogID, () => Controller == null || Controller.FWOSRevision == null ? string.Empty : Controller.FWOSRevision.ToString())
        {
        }

        /// <summary>
        /// A presenter of another device's identity (e.g. a plug-in module's).
        /// </summary>
        protected ConfigPresenter(Func<string> vendorName, Func<string> catalogID, Func<string> revision)
        {
            VendorNameProp = new PropDescriptor<string>(this, "Vendor", vendorName, null);
            CatalogIDProp = new PropDescriptor<string>(this, "Catalog Number", catalogID, null);
            FWOSRevProp = new PropDescriptor<string>(this, "Revision", revision, null);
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
