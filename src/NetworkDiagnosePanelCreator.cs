using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Creates a counter panel of the network diagnose page, bound to the port view model when it is the panel's kind
    /// (the pattern of DNP3DiagnoseControlCreator, for the Ethernet, CIP serial, Modbus RTU and DeviceNet panels).
    /// </summary>
    public class NetworkDiagnosePanelCreator<TControl, TViewModel> : INetworkDiagnoseControlCreator
        where TControl : UserControl, new()
        where TViewModel : NetworkDiagnosePortViewModelBase
    {
        public UserControl CreateControl(NetworkDiagnosePortViewModelBase viewModel)
        {
            var result = new TControl();
            if (viewModel is TViewModel)
            {
                result.DataContext = viewModel;
            }

            return result;
        }
    }
}
