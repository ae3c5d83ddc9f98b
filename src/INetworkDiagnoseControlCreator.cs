namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    using System.Windows.Controls;
    
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

    /// <summary>
    /// Builds a diagnose control bound to the view model of one network port.
    /// </summary>
    public interface INetworkDiagnoseControlCreator
    {
        /// <summary>
        /// create network diagnose control
        /// </summary>
        /// <param name="viewModel">network viewModel</param>
        /// <returns>DiagnoseControl</returns>
        UserControl CreateControl(NetworkDiagnosePortViewModelBase viewModel);
    }
}
