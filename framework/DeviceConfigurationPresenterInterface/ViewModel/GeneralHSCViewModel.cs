namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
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

        /// <summary>
        /// The 1-based slot of the module.
        /// </summary>
        public int Slot { get; private set; }

        public MotionHSCViewModel MotionHscVM { get; private set; }

        /// <summary>
        /// Reads the working mode of the module again after the configuration was replaced (undo/redo).
        /// </summary>
        public void UpdateUPConfigHscMode()
        {
            MotionHscVM.Update();
        }
    }
}
