/*
 * Binds the simulator's Ethernet page to the TCP/IP object of the device configuration, and adds
 * that object when the configuration has none. The constructor runs UpdateDataObjects, so tcpip is
 * set before any getter reads it. Each address setter goes through WriteAddress, which tidies the
 * text and stores it only when EthernetControlViewModel.TryParseAddress accepts it, then marks the
 * object edited.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Net;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// View model of the Ethernet page of the simulator: IP address, subnet mask and gateway only.
    /// </summary>
    public class SimulatorEthernetControlViewModel : CCWViewModelBase
    {
        private TCPIPObject tcpip;

        public SimulatorEthernetControlViewModel()
        {
            UpdateDataObjects();
        }

        /// <summary>
        /// True while the page is on screen.
        /// </summary>
        public bool IsPageShown { get; private set; }

        public string IPAddress
        {
            get { return tcpip.IPAddress; }
            set { WriteAddress(value, v => tcpip.IPAddress = v); }
        }

        public string SubnetMask
        {
            get { return tcpip.SubnetMask; }
            set { WriteAddress(value, v => tcpip.SubnetMask = v); }
        }

        public string GatewayAddress
        {
            get { return tcpip.GatewayAddress; }
            set { WriteAddress(value, v => tcpip.GatewayAddress = v); }
        }

        public override void UpdateDataObjects()
        {
            // The object is looked up by its GUID; when it is absent, a new TCPIPObject(1) is
            // added to the configuration, so tcpip is not null afterwards.
            tcpip = DeviceInfo.Instance.FindObject<TCPIPObject>(SuperTDBConstants.GUID_TCPIP);
            if (tcpip == null)
            {
                tcpip = new TCPIPObject(1);
                DeviceInfo.Instance.AddObject(tcpip);
            }

            // An empty property name tells the view that every property may have changed.
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Records whether the page is on screen.
        /// </summary>
        public void UpdatePageShown(bool shown = true)
        {
            IsPageShown = shown;
        }

        private void WriteAddress(string value, System.Action<string> apply, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            IPAddress address;
            string text = string.IsNullOrWhiteSpace(value) ? "0.0.0.0" : value.Trim();
            if (EthernetControlViewModel.TryParseAddress(text, out address))
            {
                // The parsed address's own text form is stored, not the text as typed.
                apply(address.ToString());
                DeviceInfo.Instance.EditedConfiguationChanged(tcpip);
            }

            // This is raised even when the text is rejected, so the view reads the stored value
            // back. CallerMemberName supplies the setter's property name.
            OnPropertyChanged(propertyName);
        }
    }
}
