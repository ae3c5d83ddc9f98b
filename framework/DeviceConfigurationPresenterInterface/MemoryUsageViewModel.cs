namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using TorvaZa.GarriTia.CCWSingletons;

    /// <summary>
    /// The memory page: the memory use of the project, and the retentive memory where the controller has it.
    /// One lives per project session; the previous one is cleaned up when the page is built again.
    /// </summary>
    public class MemoryUsageViewModel : CCWViewModelBase
    {
        private ICCWBridgeManager bridgeManager;

        public MemoryUsageViewModel(ICCWBridgeManager bridgeManager, bool supportsRetentiveMemory)
        {
            this.bridgeManager = bridgeManager;
            SupportsRetentiveMemory = supportsRetentiveMemory;
        }

        /// <summary>
        /// Whether the page shows the retentive memory section.
        /// </summary>
        public bool SupportsRetentiveMemory { get; private set; }

        /// <summary>
        /// Reads the memory use again after the configuration was replaced (undo/redo).
        /// </summary>
        public void UpdateMemoryUsageObject()
        {
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Lets go of the IDE's message bridge.
        /// </summary>
        public override void CleanUp()
        {
            bridgeManager = null;
        }
    }
}
