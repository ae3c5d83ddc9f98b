namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Collections.ObjectModel;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.InfoModelBase;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The fault page for firmware that keeps a fault log: the logged faults, split into non-hard and hard
    /// faults, with a way to open the program unit a fault occurred in.
    /// </summary>
    public class FaultLogListViewModel : FaultDiagnosticViewModel
    {
        public ObservableCollection<FaultLogListDataModel> NonHardFaults { get; } = new ObservableCollection<FaultLogListDataModel>();

        public ObservableCollection<FaultLogListDataModel> HardFaults { get; } = new ObservableCollection<FaultLogListDataModel>();

        public override void Refresh()
        {
            base.Refresh();
            if (NonHardFaults == null)
            {
                return;
            }

            NonHardFaults.Clear();
            HardFaults.Clear();
            foreach (FaultRecord record in ConnectedController.Instance.FaultLog)
            {
                var fault = new FaultLogListDataModel(record);
                (fault.IsHardFault ? HardFaults : NonHardFaults).Add(fault);
            }
        }

        /// <summary>
        /// Asks the IDE to open the editor of the program unit in which the fault occurred.
        /// </summary>
        public void NavigateToPouPage(FaultLogListDataModel fault)
        {
            if (fault == null || string.IsNullOrEmpty(fault.PouName))
            {
                return;
            }

            ICCWBridgeManager bridge = CCWSingleton.Instance.GetCCWBridgeManager();
            bridge.SetValue(CCWBridgeManagerConstants.NavigateToPou, fault.PouName);
            bridge.Publish(CCWBridgeManagerConstants.NavigateToPou);
        }
    }
}
