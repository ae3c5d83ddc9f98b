using System;
using System.Windows;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// This class serves as a factory for GUI feature Pages related to HSC under motion node,
    /// hooking them up with their view model classes
    /// </summary>
    /// <remarks>Naming Convention: [featurePageName]PageCreator as the class name</remarks>
    public class MotionHSCPageCreator : IFeaturePageCreator
    {
        #region Public Methods

        /// <summary>
        /// Holds the view model of the most recently created page, so ResetControl and GetViewModel
        /// act on that page only; it stays null until a unit plug-in node has been opened.
        /// </summary>
        private GeneralHSCViewModel vm;
        private int slot;
        /// <summary>Returns the configuratoin GUI control for the given tree node </summary>
        /// <param name="tag">Device Tree Node user clicked upon </param>
        /// <returns>UserControl representing the device configuration</returns>
        public UserControl GetControl(DeviceInfoTreeTag tag)
        {
            // Only unit plug-in instance nodes get this page, and the tag must also be a
            // DeviceInfoTreeTagUP; any other node yields null.
            if (tag.Category != SuperTDBConstants.CAT_UPInstance)
                return null;
            DeviceInfoTreeTagUP upTag = tag as DeviceInfoTreeTagUP;
            if (upTag == null)
                return null;
            // Tree slots count from 0 but the view model takes a 1-based number, so tree slot 0
            // becomes slot 1.
            slot = upTag.Slot + 1;// slot is index base 0 , hence the extra 1
            this.vm = new GeneralHSCViewModel(slot);
            HSCGeneralControl control = new HSCGeneralControl();
            control.DataContext = vm;
            this.vm.HookUpViewForCleanUp(control);
            return control;
        }
        /// <summary>Resets the control</summary>
        public void ResetControl()
        {
            // Nothing to refresh before any page has been created.
            if (this.vm != null)
                this.vm.UpdateUPConfigHscMode();
        }
        /// <summary>
        /// The category is ignored; this returns the cached view model, or null before GetControl
        /// succeeds.
        /// </summary>
        public CCWViewModelBase GetViewModel(Guid featurePageCategory)
        {
            return vm;
        }
        #endregion Public Methods

    }
}
