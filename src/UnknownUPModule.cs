using System.Collections.Generic;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using RA.CCW.UI.Framework;
using RA.CCW.Micro800.Globalization;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// This control is used if we don't know the type of the UPM.
    /// </summary>
    public partial class UnknownUPModule : CCWUserControl
    {
        public UnknownUPModule(int slot)
            : base()
        {
            InitializeComponent();      // Initialize the Windows Forms designer stuff (laying out the controls).
            // This must run after InitializeComponent, because it overwrites the designer's fixed
            // caption text with resource strings.
            InitializeControlText();    // Set the static text in all of the labels, etc, from the resources.
            // Slot is set after both initializers, so nothing in them may read it; GetPresenters
            // depends on it being set.
            Slot = slot;
        }

        /// <summary>
        /// The setter is private, so the slot passed to the constructor cannot change afterwards.
        /// </summary>
        protected int Slot { get; private set; }

        private void InitializeControlText()
        {
            this.lblVendorID.Text = PresentationAndUIRes.ConfigPersenterVendorNameCaption;
            this.lblCatalogId.Text = PresentationAndUIRes.PresentationAndUICatalogIDCaption;
            this.lblRevision.Text = PresentationAndUIRes.UPModuleRevisionCaption;
            this.lblWarningText.Text = PresentationAndUIRes.UPMUnsupportedModuleMessage;
        }


        protected override void UpdatePresenterInfo()
        {
            base.UpdatePresenterInfo();

            // Now let's configure the label managers' properties using the properties expressed by the presenter.
            UPModulePresenter p = GetPresenter<UPModulePresenter>();

            // A null presenter leaves PropDesc null on all three managers, so the value labels
            // keep their designer text.
            if (p != null)
            {
                this.vendorMgr.PropDesc = p.VendorNameProp;
                this.catalogIDMgr.PropDesc = p.CatalogIDProp;
                this.revisionMgr.PropDesc = p.RevisionProp;
            }
        }



        #region GetPresenters
        protected override IEnumerable<PresenterBase> GetPresenters()
        // Gets the presenters from the configuration.
        {
            List<PresenterBase> presenters = new List<PresenterBase>();
            // A null result from the lookup yields an empty list rather than null, so callers can
            // always enumerate the return value.
            IEnumerable<UPModulePresenter> upModulePresenters = UPModulePresenter.GetUPModulePresenters(this.Slot);

            if (upModulePresenters != null)
            {
                foreach (PresenterBase item in upModulePresenters)
                {
                    presenters.Add(item);
                }
            }
            return presenters;
        }
        #endregion
    }
}
