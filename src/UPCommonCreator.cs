using System;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.MemBakUI;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Routes a plug-in tag to the creator for its module type; tags that are not
    /// DeviceInfoTreeTagUP, or whose PhysicalID is not a UP module, get null.
    /// </summary>
    public class UPCommonCreator : IFeaturePageCreator
    {
        private SerialPortPageCreator serialPortPageCreator = new SerialPortPageCreator();
        private MembakPageCreator membakPageCreator = new MembakPageCreator();
        private MotionHSCPageCreator hscPageCreator = new MotionHSCPageCreator();
        private UPModuleWithChannelsCreatorWPF upModuleWithChannelsCreatorWPF = new UPModuleWithChannelsCreatorWPF();

        // The creator that built the current page; undo/redo and GetViewModel go to it.
        private IFeaturePageCreator currentCreator;

        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            DeviceInfoTreeTagUP upTag = tag as DeviceInfoTreeTagUP;

            if (upTag == null)
            {
                return null;
            }

            // Stays null for HSC when the configuration page is not supported, so that module
            // shows no page.
            UserControl userControl = null;
            currentCreator = null;

            if (PPICDConstants.IsUPModule(upTag.PhysicalID))
            {
                // UP modules
                switch ((PhysicalModuleID)upTag.PhysicalID)
                {
                    case PhysicalModuleID.UP_ANALOG:
                    case PhysicalModuleID.UP_DC_INPUT:
                    case PhysicalModuleID.UP_DC_INPUT_SINK:
                    case PhysicalModuleID.UP_DC_OUTPUT_SRC_4PT:
                    case PhysicalModuleID.UP_DC_INPUT_TC_4PT:
                    case PhysicalModuleID.UP_DC_INPUT_RTD_4PT:
                        userControl = upModuleWithChannelsCreatorWPF.GetControl(upTag);
                        currentCreator = upModuleWithChannelsCreatorWPF;
                        break;

                    // These ones are pass-through        
                    case PhysicalModuleID.MEMBAK_SD:
                    case PhysicalModuleID.MEMBAK_RTC:
                    case PhysicalModuleID.MEMBAK_RTC_SD:
                        userControl = membakPageCreator.GetControl(upTag);
                        currentCreator = membakPageCreator;
                        break;
                    case PhysicalModuleID.SER_2PORT:
                        // The tag passed here is a DeviceInfoTreeTagUP, so the serial creator only
                        // accepts it if its Category is CAT_Serial or CAT_UPInstance; otherwise it
                        // returns null.
                        userControl = serialPortPageCreator.GetControl(upTag);
                        currentCreator = serialPortPageCreator;
                        break;

                    // This is a special case for HSC.
                    case PhysicalModuleID.UP_HSC:
                        if (SuperTDB.Instance.IsHSCConfigPageSupported)
                        {
                            userControl = hscPageCreator.GetControl(upTag);
                            currentCreator = hscPageCreator;
                        }
                        break;

                    // Unlisted UP modules go to the channels creator, which returns null for any
                    // type it has no view for; such a module shows the unknown module page.
                    default:
                        return upModuleWithChannelsCreatorWPF.GetControl(upTag) ?? new UnknownModule();
                }
            }
            return userControl;
        }

        /// <summary>
        /// Resets the inner creator that built the current page (serial, memory backup, HSC or
        /// channels).
        /// </summary>
        public void ResetControl()
        {
            if (currentCreator != null)
            {
                currentCreator.ResetControl();
            }
        }

        /// <summary>
        /// Returns the view model of the inner creator that built the current page, or null.
        /// </summary>
        public CCWViewModelBase GetViewModel(Guid featurePageCategory)
        {
            return currentCreator == null ? null : currentCreator.GetViewModel(featurePageCategory);
        }
    }
}
