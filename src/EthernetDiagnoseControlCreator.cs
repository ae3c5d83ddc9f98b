using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Creates the counter panel of the network diagnose page for a EthernetDiagnoseViewModel.
    /// </summary>
    public class EthernetDiagnoseControlCreator : INetworkDiagnoseControlCreator
    {
        public UserControl CreateControl(NetworkDiagnosePortViewModelBase viewModel)
        {
            var result = new EthernetDiagnoseControl();
            if (viewModel is EthernetDiagnoseViewModel)
            {
                result.DataContext = viewModel;
            }

            return result;
        }
    }
}
