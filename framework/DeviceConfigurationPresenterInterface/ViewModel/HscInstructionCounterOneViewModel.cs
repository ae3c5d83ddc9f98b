namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    /// <summary>
    /// The page of HSC instruction counter 1 of the HSC plug-in module in a slot.
    /// </summary>
    public class HscInstructionCounterOneViewModel : CCWViewModelBase
    {
        public HscInstructionCounterOneViewModel(int slot)
        {
            Slot = slot;
        }

        /// <summary>
        /// The 1-based slot of the module.
        /// </summary>
        public int Slot { get; private set; }
    }
}
