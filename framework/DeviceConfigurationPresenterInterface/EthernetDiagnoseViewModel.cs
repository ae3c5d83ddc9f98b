/*
 * Shows the Ethernet port's link state, MAC address and duplex mode, read from the connected
 * controller on every get, next to what the base shows for the given channel.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using RA.CCW.Micro800Controller;

    /// <summary>
    /// The link, interface and media counters of the Ethernet port, and the state of its link.
    /// </summary>
    public class EthernetDiagnoseViewModel : NetworkDiagnosePortViewModelBase
    {
        public EthernetDiagnoseViewModel(ushort channel)
            : base(channel)
        {
            // Reads the values once at construction so the page opens already filled.
            Refresh();
        }

        public string PortState
        {
            get { return ConnectedController.Instance.IsEthernetLinkActive ? "Active" : "Inactive"; }
        }

        public string MACAddress
        {
            get { return ConnectedController.Instance.EthernetMACAddress; }
        }

        public string Duplex
        {
            get { return ConnectedController.Instance.IsEthernetFullDuplex ? "Full Duplex" : "Half Duplex"; }
        }

        public override void Refresh()
        {
            // The base refresh runs first; the three properties here hold no copies, so raising
            // their events is enough to make the view read the controller again.
            base.Refresh();
            OnPropertyChanged(nameof(PortState));
            OnPropertyChanged(nameof(MACAddress));
            OnPropertyChanged(nameof(Duplex));
        }
    }
}
