/*
 * Windows Forms base control for a module in a given slot. The two-argument constructor builds
 * UPModuleInfo from the physical ID. When that info reports an IO module of this kind, it copies
 * vendor, product type, product code and revision from the module found at that slot in the
 * device's IO configuration. The string properties format this info and return empty strings when
 * there is none, as after the parameterless constructor.
 */
using System;
using System.Windows.Forms;

using TorvaZa.GarriTia.Micro800Controller;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    public class UPModuleBase : UserControl
    {
        protected int m_Slot;
        protected UPModuleInfo m_ModuleInfo;
        protected Micro800DeviceDetailsDataModel.IOObjectUP m_UniversalPortModule;

        public UPModuleBase()
        {

        }

        public UPModuleBase(uint physicalID, int slot)
        {
            this.m_Slot = slot;
            this.m_ModuleInfo = new UPModuleInfo(physicalID);
            InitializeModuleObject();
        }

        protected void InitializeModuleObject()
        {
            // If the IO configuration or the module at m_Slot is not found, m_ModuleInfo keeps
            // whatever values UPModuleInfo itself holds.
            if (m_ModuleInfo.IsIOUPModule())
            {
                Micro800DeviceDetailsDataModel.IOConfig ioConfig = Micro800DeviceDetailsDataModel.DeviceInfo.Instance.FindObject<Micro800DeviceDetailsDataModel.IOConfig>(i => i.GetGuid() == SuperTDBConstants.GUID_IOConfig);

                if (ioConfig != null)
                    this.m_UniversalPortModule = (Micro800DeviceDetailsDataModel.IOObjectUP)ioConfig.FindModule(Micro800DeviceDetailsDataModel.IOObjectStructureElement.eIOType.eUP_Model, m_Slot);

                if (m_UniversalPortModule != null)
                {
                    m_ModuleInfo.VendorID = m_UniversalPortModule.ConfigElement.VendorID;
                    m_ModuleInfo.ProductType = m_UniversalPortModule.ConfigElement.ProductType;
                    m_ModuleInfo.ProductCode = m_UniversalPortModule.ConfigElement.ProductCode;
                    m_ModuleInfo.Revision = m_UniversalPortModule.ConfigElement.SeriesRev;
                }
            }
        }

        protected string VendorString
        {
            get
            {
                if (m_ModuleInfo == null) return String.Empty;
                return UPModuleInfo.GetVendorString(m_ModuleInfo.VendorID);
            }
        }

        protected string RevisionString
        {
            get
            {
                if (m_ModuleInfo == null) return String.Empty;
                // The upper 16 bits give the major part and the lower 16 bits the minor part:
                // Revision 0x00020003 reads "2.3".
                return String.Format("{0}.{1}", ((m_ModuleInfo.Revision & 0xFFFF0000) >> 16), (m_ModuleInfo.Revision & 0xFFFF));
            }
        }

        public string CatalogNumberString
        {
            get
            {
                if (m_ModuleInfo == null) return String.Empty;

                // Each value is cast to 16 bits, so only the low half of Revision is passed, e.g.
                // 0x00020003 passes 3.
                return UPModuleInfo.GetCatalogNumber((UInt16)m_ModuleInfo.VendorID, (UInt16)m_ModuleInfo.PhysicalID, (ushort)m_ModuleInfo.Revision);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "UPModuleBase";
            this.Load += new EventHandler(UPModuleBase_Load);
            this.ResumeLayout(false);
        }

        private void UPModuleBase_Load(object sender, EventArgs e)
        {

        }
    }
}
