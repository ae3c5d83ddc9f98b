/*
 * Creates a new DNP3 diagnose control on each call, and sets the port view model as its data
 * context only when it is a DNP3DiagnoseViewModel.
 */
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    public class DNP3DiagnoseControlCreator : INetworkDiagnoseControlCreator
    {
        public UserControl CreateControl(NetworkDiagnosePortViewModelBase viewModel)
        {
            var result = new DNP3DiagnoseUserControl();
            if (viewModel is DNP3DiagnoseViewModel)
            {
                result.DataContext = viewModel;
            }
            return result;
        }
    }
}
