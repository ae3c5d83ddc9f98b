namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    /// <summary>
    /// A view model of a page of the diagnose tool window; the window refreshes it when it is shown again.
    /// </summary>
    public interface IDiagnosticPageViewModel
    {
        /// <summary>
        /// Reads the values again from the controller.
        /// </summary>
        void Refresh();
    }
}
