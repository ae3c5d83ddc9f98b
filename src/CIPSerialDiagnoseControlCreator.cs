using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Creates the counter panel of the network diagnose page for a CIPSerialDiagnoseViewModel.
    /// </summary>
    public class CIPSerialDiagnoseControlCreator : INetworkDiagnoseControlCreator
    {
        public UserControl CreateControl(NetworkDiagnosePortViewModelBase viewModel)
        {
            var result = new CIPSerialDiagnoseControl();
            if (viewModel is CIPSerialDiagnoseViewModel)
            {
                result.DataContext = viewModel;
            }

            return result;
        }
    }
}
