/*
 * Builds and drives the network diagnose page. CreateControl discards any earlier page, then makes
 * a NetworkDiagnoseViewModel and wires a NetworkDiagnoseControl to it with fixed captions and the
 * selector item lists. It then subscribes to PortViewModelChanged and fills the page through
 * ShowPort. Each time the view model reports a new port view model, ShowPort sets which selectors
 * are visible, their selected indexes, and a fresh counter panel chosen from panelCreators by the
 * port view model's type. The visibility last reported is remembered, so a page created later
 * polls only if the page is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Builds the network diagnose page: the selectors of port, driver and protocol, and below them the counter
    /// panel of the diagnosed port, which is swapped whenever the selection changes. One instance serves every
    /// network port; the counters are polled while the page is visible.
    /// </summary>
    public class NetworkDiagnosePageCreator : IDiagnosePageCreator
    {
        /// <summary>
        /// The panel creator for each kind of port view model.
        /// </summary>
        private readonly Dictionary<Type, INetworkDiagnoseControlCreator> panelCreators = new Dictionary<Type, INetworkDiagnoseControlCreator>
        {
            { typeof(CIPSerialDiagnoseViewModel), new NetworkDiagnosePanelCreator<CIPSerialDiagnoseControl, CIPSerialDiagnoseViewModel>() },
            { typeof(ModbusRTUDiagnoseViewModel), new NetworkDiagnosePanelCreator<ModbusRTUDiagnoseControl, ModbusRTUDiagnoseViewModel>() },
            { typeof(DNP3DiagnoseViewModel), new DNP3DiagnoseControlCreator() },
            { typeof(EthernetDiagnoseViewModel), new NetworkDiagnosePanelCreator<EthernetDiagnoseControl, EthernetDiagnoseViewModel>() },
            { typeof(SocketCounterViewModel), new SocketCounterControlCreator() },
            { typeof(DeviceNetDiagnoseViewModel), new NetworkDiagnosePanelCreator<DeviceNetDiagnoseControl, DeviceNetDiagnoseViewModel>() },
        };

        private NetworkDiagnoseControl diagnoseControl;

        private NetworkDiagnoseViewModel viewModel;

        /// <summary>
        /// Last visibility reported by the host; it starts false, so a page created before any
        /// visibility notice does not poll.
        /// </summary>
        private bool isVisible;

        public UserControl CreateControl()
        {
            // The earlier view model is unhooked and cleaned up first, so its handler does not
            // outlive the page it belonged to.
            DisposeControl();

            viewModel = new NetworkDiagnoseViewModel();
            diagnoseControl = new NetworkDiagnoseControl { DataContext = viewModel };
            diagnoseControl.SetDataContextProperty(viewModel);
            diagnoseControl.networkDiagnoseConflictCaptionLbl.Visibility = Visibility.Collapsed;
            diagnoseControl.diagnoseCommPortType.Content = "Communication Port:";
            diagnoseControl.serialPortTypeDiagnoseLbl.Content = "Serial Port:";
            diagnoseControl.ethernetProtocolLbl.Content = "Protocol:";
            diagnoseControl.serialResetButton.Content = "Reset Counters";
            diagnoseControl.serialDriverDiagnoseLbl.Content = "Driver:";
            diagnoseControl.dF1ModeDiagnoseLbl.Content = "DF1 Mode:";
            // Item lists are assigned here once; the selected indexes are set in ShowPort.
            diagnoseControl.diagnoseCommPortTypeCombo.ItemsSource = viewModel.CommPortTypeItems;
            diagnoseControl.serialPortTypeDiagnoseCombo.ItemsSource = viewModel.SerialPortTypeItems;
            diagnoseControl.ethernetProtocolCombo.ItemsSource = viewModel.EthernetProtocolItems;
            viewModel.PortViewModelChanged += ViewModel_PortViewModelChanged;
            viewModel.HookUpViewForCleanUp(diagnoseControl);
            // ShowPort needs both diagnoseControl and viewModel assigned, which is why it runs
            // after them.
            ShowPort();
            // Polling follows the remembered visibility instead of starting unconditionally.
            viewModel.SetPolling(isVisible);

            return diagnoseControl;
        }

        public void DisposeControl()
        {
            if (viewModel != null)
            {
                // After this both fields are null, so ShowPort returns early and
                // DiagnosePageVisibilityChanged only records the flag.
                viewModel.PortViewModelChanged -= ViewModel_PortViewModelChanged;
                viewModel.CleanUp();
                viewModel = null;
            }

            diagnoseControl = null;
        }

        /// <summary>
        /// Starts the polling of the counters when the page is shown and stops it when it is hidden.
        /// </summary>
        public void DiagnosePageVisibilityChanged(bool visible)
        {
            // The flag is stored even when no page exists, so the next CreateControl can apply it.
            isVisible = visible;
            if (viewModel != null)
            {
                viewModel.SetPolling(visible);
            }
        }

        private void ViewModel_PortViewModelChanged(object sender, EventArgs e)
        {
            ShowPort();
        }

        /// <summary>
        /// Shows the selection of the view model in the selectors and puts the counter panel of the port below them.
        /// </summary>
        private void ShowPort()
        {
            // Guards calls that arrive after DisposeControl has cleared the page.
            if (diagnoseControl == null)
            {
                return;
            }

            // Serial and Ethernet rows exclude each other. When IsSerialPort is true, the serial
            // port type and driver rows are shown and the protocol selector is hidden; when it is
            // false, the reverse holds.
            Visibility serialVisibility = viewModel.IsSerialPort ? Visibility.Visible : Visibility.Collapsed;
            Visibility ethernetVisibility = viewModel.IsSerialPort ? Visibility.Collapsed : Visibility.Visible;
            diagnoseControl.serialPortTypeDiagnoseLbl.Visibility = serialVisibility;
            diagnoseControl.serialPortTypeDiagnoseCombo.Visibility = serialVisibility;
            diagnoseControl.serialDriverDiagnoseLbl.Visibility = serialVisibility;
            diagnoseControl.serialDriverValueDiagnoseLbl.Visibility = serialVisibility;
            diagnoseControl.ethernetProtocolLbl.Visibility = ethernetVisibility;
            diagnoseControl.ethernetProtocolCombo.Visibility = ethernetVisibility;
            // The DF1 row appears only when the view model gives DF1 mode text; null or "" hides
            // both its label and its value.
            Visibility df1Visibility = string.IsNullOrEmpty(viewModel.DF1ModeText) ? Visibility.Collapsed : Visibility.Visible;
            diagnoseControl.dF1ModeDiagnoseLbl.Visibility = df1Visibility;
            diagnoseControl.dF1ModeValueDiagnoseLbl.Visibility = df1Visibility;
            diagnoseControl.serialDriverValueDiagnoseLbl.Content = viewModel.SerialDriverText;
            diagnoseControl.dF1ModeValueDiagnoseLbl.Content = viewModel.DF1ModeText;

            // Selections are pushed from the view model to the combos on every call rather than
            // through bindings.
            diagnoseControl.diagnoseCommPortTypeCombo.SelectedIndex = viewModel.CommPortTypeIndex;
            diagnoseControl.serialPortTypeDiagnoseCombo.SelectedIndex = viewModel.SerialPortTypeIndex;
            diagnoseControl.ethernetProtocolCombo.SelectedIndex = viewModel.EthernetProtocolIndex;

            INetworkDiagnoseControlCreator panelCreator;
            NetworkDiagnosePortViewModelBase portViewModel = viewModel.PortViewModel;
            // The lookup uses the exact runtime type, so a subclass of a listed view model type
            // finds no entry. A null port view model or an unlisted type leaves the panel null. A
            // new panel is built on every call.
            diagnoseControl.DiagnoseInfoControl = portViewModel != null && panelCreators.TryGetValue(portViewModel.GetType(), out panelCreator)
                ? panelCreator.CreateControl(portViewModel)
                : null;
        }
    }
}
