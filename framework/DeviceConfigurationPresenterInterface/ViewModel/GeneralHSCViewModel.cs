namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    using System;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The page of an HSC plug-in module: how the module is used, and the feedback axis that uses it.
    /// </summary>
    public class GeneralHSCViewModel : CCWViewModelBase
    {
        public GeneralHSCViewModel(int slot)
        {
            Slot = slot;
            MotionHscVM = new MotionHSCViewModel(slot);
        }

        public Array PluginModes
        {
            get { return Enum.GetValues(typeof(eMotionHscMode)); }
        }

        /// <summary>
        /// The 1-based slot of the module.
        /// </summary>
        public int Slot { get; private set; }

        public MotionHSCViewModel MotionHscVM { get; private set; }

        /// <summary>
        /// The working mode of the module, written to its configuration.
        /// </summary>
        public eMotionHscMode PluginMode
        {
            get { return MotionHscVM.WorkingMode; }
            set
            {
                UPModuleObject module = UPModuleObject.FindInSlot(Slot - 1);
                if (module != null && module.HscMode != value)
                {
                    module.HscMode = value;
                    DeviceInfo.Instance.EditedConfiguationChanged(module);
                }

                UpdateUPConfigHscMode();
            }
        }

        /// <summary>
        /// True in HighSpeedCounter mode: the page shows the link to the feedback axis instead of the HSC info.
        /// </summary>
        public bool IsFBMode
        {
            get { return PluginMode == eMotionHscMode.HighSpeedCounter; }
        }

        public bool IsInstructionMode
        {
            get { return !IsFBMode; }
        }

        /// <summary>
        /// Reads the working mode of the module again after the configuration was replaced (undo/redo).
        /// </summary>
        public void UpdateUPConfigHscMode()
        {
            MotionHscVM.Update();
            OnPropertyChanged(string.Empty);
        }
    }
}
