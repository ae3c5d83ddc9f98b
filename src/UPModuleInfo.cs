/*
 * Holds identity fields of a user port module, with static helpers that turn a vendor ID into a
 * name and a vendor, physical ID and revision into a catalog number from SuperTDB.
 */
using System.Windows;
using System.Windows.Forms;
using RA.CCW.CCWSingletons;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
using DevInfoModelBase = TorvaZa.GarriTia.InfoModelBase;
using CCWPresentationUIRes = RA.CCW.Micro800.Globalization.PresentationAndUIRes;
using Micro800UpdateCommAPI;
using RA.CCW.Micro800Controller;
using RA.CCW.Logger;
using RA.CCW.Micro800.Globalization;
using System.Security.AccessControl;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    #region User Port Module
    public class UPModuleInfo
    {
        public UPModuleInfo(uint physicalID)
        {
            PhysicalID = physicalID;
            // Each check uses the low 16 bits of physicalID. Comms, LCD, memory, real-time clock
            // and trim pot modules get VendorID 1; any other ID, IO modules included, leaves it at
            // 0.
            if (PPICDConstants.IsUPComms((ushort)physicalID) || PPICDConstants.IsUPLCD((ushort)physicalID) || PPICDConstants.IsUPMemory((ushort)physicalID) || PPICDConstants.IsUPRealTimeClock((ushort)physicalID) || PPICDConstants.IsUPTrimPot((ushort)physicalID))
            {
                VendorID = 1;
            }
        }
        public uint PhysicalID { get; set; }
        public uint VendorID { get; set; }
        public uint ProductType { get; set; }
        public uint ProductCode { get; set; }
        public uint Revision { get; set; }

        /// <summary> 
        /// Gets the user port Vendor string
        /// </summary>
        /// <param name="vendorID">vendor ID</param>
        /// <returns>Vendor string</returns> 
        public static string GetVendorString(uint vendorID)
        {
            // Only vendor 1 has a fixed name; any other ID gets the localized unknown-value text.
            switch (vendorID)
            {
                case 1:
                    return "MileDex";
                default:
                    return CCWPresentationUIRes.PresentationAndUIUnknownValue;
            }
        }

        /// <summary> 
        /// Gets the catalog number for the user port module
        /// </summary>
        /// <param name="venderID">vendor ID</param>
        /// <param name="physicalId">physical ID</param>
        /// <param name="revision">revision</param>
        /// <returns>Physical Module(User Port) Catalog Number</returns> 
        public static string GetCatalogNumber(ushort venderID, ushort physicalId, ushort revision)
        {
            // Returns the Name of the module record SuperTDB gives for the three IDs.
            var upModule = SuperTDB.Instance.GetUPModule(venderID, physicalId, revision);
            return upModule.Name;
        }

        public bool IsIOUPModule()
        {
            // Tests the low 16 bits of PhysicalID for an IO module.
            return PPICDConstants.IsUPIO((ushort)PhysicalID);
        }
    }
    #endregion
}
