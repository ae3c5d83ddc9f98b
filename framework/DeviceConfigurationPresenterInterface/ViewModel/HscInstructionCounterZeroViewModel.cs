namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    /// <summary>
    /// The page of HSC instruction counter 0 of the HSC plug-in module in a slot.
    /// </summary>
    public class HscInstructionCounterZeroViewModel : HscInstructionCounterViewModelBase
    {
        public HscInstructionCounterZeroViewModel(int slot)
            : base(slot, 0)
        {
        }

        public override string[] Modes
        {
            get { return new[] { "Quadrature X4", "Quadrature X2", "Quadrature X1", "Pulse/Direction", "Up/Down" }; }
        }
    }
}
