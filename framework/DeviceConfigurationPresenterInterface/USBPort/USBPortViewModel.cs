/*
 * Shows the USB port's live state, read from the connected controller on every get, or "Not
 * Available" while offline. It also exposes the project's enable setting as two opposite flags
 * that share one stored value.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.USBPort
{
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The USB port page of the controller: the port's state read from the connected controller, and whether the
    /// project enables the port.
    /// </summary>
    public class USBPortViewModel : ConfigObjectViewModelBase<USBPortConfigObject>
    {
        private const string NotAvailable = "Not Available";

        public string Status
        {
            // Online is checked before any USB value is read, so an offline controller is never
            // asked for its USB state.
            get { return Online ? (ConnectedController.Instance.IsUsbConnected ? "Connected" : "Not Connected") : NotAvailable; }
        }

        public string SuspendedState
        {
            get { return Online ? (ConnectedController.Instance.IsUsbSuspended ? "Suspended" : "Not Suspended") : NotAvailable; }
        }

        public string BusSpeed
        {
            get { return Online ? ConnectedController.Instance.UsbBusSpeed : NotAvailable; }
        }

        public string Mode
        {
            get { return Online ? ConnectedController.Instance.UsbMode : NotAvailable; }
        }

        public string State
        {
            get { return Online ? ConnectedController.Instance.UsbState : NotAvailable; }
        }

        /// <summary>
        /// Whether the project enables the USB port (the default).
        /// </summary>
        public bool IsEnabled
        {
            // With no configuration object, the port counts as enabled, so IsEnabled gives true
            // and IsDisabled false.
            get { return Config == null || Config.IsEnabled; }
            set
            {
                // An equal value is skipped, so Change runs only when the flag really flips.
                if (value != IsEnabled)
                {
                    Change(c => c.IsEnabled = value);
                }
            }
        }

        public bool IsDisabled
        {
            get { return !IsEnabled; }
            // Goes through IsEnabled, so both flags use the same equality check; for example,
            // IsDisabled = true stores IsEnabled = false.
            set { IsEnabled = !value; }
        }

        private static bool Online
        {
            get { return ConnectedController.Instance.IsOnline; }
        }
    }
}
