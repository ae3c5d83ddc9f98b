using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Creates the counter panel of the network diagnose page for a ModbusRTUDiagnoseViewModel.
    /// </summary>
    public class ModbusRTUDiagnoseControlCreator : INetworkDiagnoseControlCreator
    {
        public UserControl CreateControl(NetworkDiagnosePortViewModelBase viewModel)
        {
            var result = new ModbusRTUDiagnoseControl();
            if (viewModel is ModbusRTUDiagnoseViewModel)
            {
                result.DataContext = viewModel;
            }

            return result;
        }
    }
}
