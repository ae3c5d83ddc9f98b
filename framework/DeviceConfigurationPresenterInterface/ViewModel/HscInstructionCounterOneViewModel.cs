namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    /// <summary>
    /// The page of HSC instruction counter 1 of the HSC plug-in module in a slot: a single-input counter.
    /// </summary>
    public class HscInstructionCounterOneViewModel : HscInstructionCounterViewModelBase
    {
        public HscInstructionCounterOneViewModel(int slot)
            : base(slot, 1)
        {
        }

        public override string[] Modes
        {
            get { return new[] { "Up counter", "Down counter" }; }
        }
    }
}
