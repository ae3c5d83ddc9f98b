using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.CCWHelpContext;
using TorvaZa.GarriTia.UIHelper;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    public class EthernetControl : UserControl, IDisposable, IComponentConnector
    {
        private EthernetControlViewModel ethernetControlViewModel;
        private bool _alreadyDisposed;
        private const string DefaultEmptyAddressValue = "0.0.0.0";
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label SettingSyncLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Hyperlink DownloadHyperlink;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Hyperlink UploadHyperlink;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Button DiagnoseButton;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label diagnoseCaptionLbl;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label ipSettingsTitleLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RadioButton dhcpRadioButton;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RadioButton staticRadioButton;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label ipAddressLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RA.CCW.CustomControls.IPAddressUserControl IPAddressBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox IpAddressTextBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label portNoActivityIconLbl;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal AccessText SubnetLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RA.CCW.CustomControls.IPAddressUserControl SubnetMaskBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox SubnetMaskTextBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal AccessText GatewayLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RA.CCW.CustomControls.IPAddressUserControl GatewayBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox GatewayAddressTextBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal CheckBox SelectACDChk;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label portSettingsTitleLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label setPortLbl;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RadioButton enableBtn;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RadioButton disableBtn;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal CheckBox autoNegoChk;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label setSpeedLbl;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ComboBox setSpeedCbx;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label mbps2Lbl;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label setDupLbl;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ComboBox setDupCbx;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label EtherNetSettingsLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label ethernetIpPortStatusLbl;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal CheckBox EnableDisableInactivityTimeoutCheckBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox InactivityTimeoutTextBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label InactivityTimeoutUnitLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label ModbusTcpSettingsLable;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label modbusTcpServerStatusLbl;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label DNP3SettingsLable;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal CheckBox enableDNP3OverIPCheckBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label slaveNodeAddressLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox slaveNodeAddressTextBlock;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal CheckBox masterAddressValidationCheckBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal CheckBox selfAddressCheckBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label masterNode0Label;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox masterNode0TextBlock;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label masterNode1Label;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox masterNode1TextBlock;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label masterNode2Label;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox masterNode2TextBlock;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label masterNode3Label;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox masterNode3TextBlock;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label masterNode4Label;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox masterNode4TextBlock;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal CheckBox enableAccessControlForMasterIPAddressCheckBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label masterIP0Label;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RA.CCW.CustomControls.IPAddressUserControl masterIP0AddressBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox masterIp0AddressTextBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label masterIP1Label;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RA.CCW.CustomControls.IPAddressUserControl masterIP1AddressBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label masterIP2Label;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RA.CCW.CustomControls.IPAddressUserControl masterIP2AddressBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label masterIP3Label;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RA.CCW.CustomControls.IPAddressUserControl masterIP3AddressBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label masterIP4Label;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal RA.CCW.CustomControls.IPAddressUserControl masterIP4AddressBox;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label endPointTypeLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ComboBox endPointTypeCombo;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label localPortNumberUDPLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox localPortNumberUDPTextBlock;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label localPortNumberTCPLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox localPortNumberTCPTextBlock;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label keepAliveIntervalLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox keepAliveIntervalTextBlock;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label keepAliveIntervalUnitLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label masterTCPPortNumberLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox masterTCPPortNumberTextBlock;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label unsolMasterUDPPortNumberLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox unsolMasterUDPPortNumberTextBlock;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Label initUnsolMasterUDPPortNumberLabel;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal TextBox initUnsolMasterUDPPortNumberTextBlock;
        private bool _contentLoaded;

        public EthernetControl()
        {
            InitializeComponent();
            SetMinwidth();
        }

        ~EthernetControl()
        {
            Dispose(isDisposing: false);
        }

        public void SetDataContextProperty(object DataContext)
        {
            if (DataContext is EthernetControlViewModel)
            {
                ethernetControlViewModel = (DataContext as EthernetControlViewModel);
            }
        }

        private void GenerateSubnetMaskIfApplicable()
        {
            if (ethernetControlViewModel != null && SubnetMaskBox.IsEmpty && !(IPAddressBox.IPAddress == DefaultEmptyAddressValue))
            {
                ethernetControlViewModel.AutoGenerateSubMask();
            }
        }

        private void SubnetMaskBox_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.Tab) || (Keyboard.IsKeyDown(Key.K) && (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt))) || (Mouse.LeftButton == MouseButtonState.Pressed || Mouse.RightButton == MouseButtonState.Pressed))
            {
                GenerateSubnetMaskIfApplicable();
            }
        }

        private void SubnetMaskBox_PreviewTouchUp(object sender, TouchEventArgs e)
        {
            GenerateSubnetMaskIfApplicable();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (ethernetControlViewModel != null)
            {
                ethernetControlViewModel.UpdatePageShown(true);
            }
        }

        private void IpAddressTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            IPAddressBox.SetFocus();
        }

        private void SubnetMaskTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            SubnetMaskBox.SetFocus();
        }

        private void GateWayTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            GatewayBox.SetFocus();
        }

        private void MasterIp0AddressTextBox_GetFocus(object sender, RoutedEventArgs e)
        {
            masterIP0AddressBox.SetFocus();
        }

        private void SetMinwidth()
        {
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.LCID)
            {
                case 1031:
                    MinWidth = 700.0;
                    break;
                case 3082:
                    MinWidth = 720.0;
                    break;
                case 1036:
                case 1046:
                    MinWidth = 730.0;
                    break;
                case 1040:
                    MinWidth = 670.0;
                    break;
                case 2052:
                    MinWidth = 550.0;
                    break;
            }
        }

        public void Dispose()
        {
            Dispose(isDisposing: true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (!_alreadyDisposed)
            {
                if (isDisposing && ethernetControlViewModel != null)
                {
                    ethernetControlViewModel.UpdatePageShown(false);
                }

                _alreadyDisposed = true;
            }
        }

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            string topic = HelpTopicProvider.Instance.GetTopic("EthernetControl");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;
                var resourceLocater = new Uri("/Micro800DeviceDetailsFeaturePages;component/ethernet/ethernetcontrol.xaml", UriKind.Relative);
                Application.LoadComponent(this, resourceLocater);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    ((EthernetControl)target).Loaded += UserControl_Loaded;
                    ((EthernetControl)target).MouseEnter += OnMouseEnterHandler;
                    break;
                case 2:
                    SettingSyncLabel = (Label)target;
                    break;
                case 3:
                    DownloadHyperlink = (Hyperlink)target;
                    break;
                case 4:
                    UploadHyperlink = (Hyperlink)target;
                    break;
                case 5:
                    DiagnoseButton = (Button)target;
                    break;
                case 6:
                    diagnoseCaptionLbl = (Label)target;
                    break;
                case 7:
                    ipSettingsTitleLabel = (Label)target;
                    break;
                case 8:
                    dhcpRadioButton = (RadioButton)target;
                    break;
                case 9:
                    staticRadioButton = (RadioButton)target;
                    break;
                case 10:
                    ipAddressLabel = (Label)target;
                    break;
                case 11:
                    IPAddressBox = (RA.CCW.CustomControls.IPAddressUserControl)target;
                    break;
                case 12:
                    IpAddressTextBox = (TextBox)target;
                    IpAddressTextBox.GotFocus += IpAddressTextBox_GotFocus;
                    break;
                case 13:
                    portNoActivityIconLbl = (Label)target;
                    break;
                case 14:
                    SubnetLabel = (AccessText)target;
                    break;
                case 15:
                    SubnetMaskBox = (RA.CCW.CustomControls.IPAddressUserControl)target;
                    ((System.Windows.UIElement)SubnetMaskBox).PreviewGotKeyboardFocus += SubnetMaskBox_PreviewGotKeyboardFocus;
                    ((System.Windows.UIElement)SubnetMaskBox).PreviewTouchUp += SubnetMaskBox_PreviewTouchUp;
                    break;
                case 16:
                    SubnetMaskTextBox = (TextBox)target;
                    SubnetMaskTextBox.GotFocus += SubnetMaskTextBox_GotFocus;
                    break;
                case 17:
                    GatewayLabel = (AccessText)target;
                    break;
                case 18:
                    GatewayBox = (RA.CCW.CustomControls.IPAddressUserControl)target;
                    break;
                case 19:
                    GatewayAddressTextBox = (TextBox)target;
                    GatewayAddressTextBox.GotFocus += GateWayTextBox_GotFocus;
                    break;
                case 20:
                    SelectACDChk = (CheckBox)target;
                    break;
                case 21:
                    portSettingsTitleLabel = (Label)target;
                    break;
                case 22:
                    setPortLbl = (Label)target;
                    break;
                case 23:
                    enableBtn = (RadioButton)target;
                    break;
                case 24:
                    disableBtn = (RadioButton)target;
                    break;
                case 25:
                    autoNegoChk = (CheckBox)target;
                    break;
                case 26:
                    setSpeedLbl = (Label)target;
                    break;
                case 27:
                    setSpeedCbx = (ComboBox)target;
                    break;
                case 28:
                    mbps2Lbl = (Label)target;
                    break;
                case 29:
                    setDupLbl = (Label)target;
                    break;
                case 30:
                    setDupCbx = (ComboBox)target;
                    break;
                case 31:
                    EtherNetSettingsLabel = (Label)target;
                    break;
                case 32:
                    ethernetIpPortStatusLbl = (Label)target;
                    break;
                case 33:
                    EnableDisableInactivityTimeoutCheckBox = (CheckBox)target;
                    break;
                case 34:
                    InactivityTimeoutTextBox = (TextBox)target;
                    break;
                case 35:
                    InactivityTimeoutUnitLabel = (Label)target;
                    break;
                case 36:
                    ModbusTcpSettingsLable = (Label)target;
                    break;
                case 37:
                    modbusTcpServerStatusLbl = (Label)target;
                    break;
                case 38:
                    DNP3SettingsLable = (Label)target;
                    break;
                case 39:
                    enableDNP3OverIPCheckBox = (CheckBox)target;
                    break;
                case 40:
                    slaveNodeAddressLabel = (Label)target;
                    break;
                case 41:
                    slaveNodeAddressTextBlock = (TextBox)target;
                    break;
                case 42:
                    masterAddressValidationCheckBox = (CheckBox)target;
                    break;
                case 43:
                    selfAddressCheckBox = (CheckBox)target;
                    break;
                case 44:
                    masterNode0Label = (Label)target;
                    break;
                case 45:
                    masterNode0TextBlock = (TextBox)target;
                    break;
                case 46:
                    masterNode1Label = (Label)target;
                    break;
                case 47:
                    masterNode1TextBlock = (TextBox)target;
                    break;
                case 48:
                    masterNode2Label = (Label)target;
                    break;
                case 49:
                    masterNode2TextBlock = (TextBox)target;
                    break;
                case 50:
                    masterNode3Label = (Label)target;
                    break;
                case 51:
                    masterNode3TextBlock = (TextBox)target;
                    break;
                case 52:
                    masterNode4Label = (Label)target;
                    break;
                case 53:
                    masterNode4TextBlock = (TextBox)target;
                    break;
                case 54:
                    enableAccessControlForMasterIPAddressCheckBox = (CheckBox)target;
                    break;
                case 55:
                    masterIP0Label = (Label)target;
                    break;
                case 56:
                    masterIP0AddressBox = (RA.CCW.CustomControls.IPAddressUserControl)target;
                    break;
                case 57:
                    masterIp0AddressTextBox = (TextBox)target;
                    masterIp0AddressTextBox.GotFocus += MasterIp0AddressTextBox_GetFocus;
                    break;
                case 58:
                    masterIP1Label = (Label)target;
                    break;
                case 59:
                    masterIP1AddressBox = (RA.CCW.CustomControls.IPAddressUserControl)target;
                    break;
                case 60:
                    masterIP2Label = (Label)target;
                    break;
                case 61:
                    masterIP2AddressBox = (RA.CCW.CustomControls.IPAddressUserControl)target;
                    break;
                case 62:
                    masterIP3Label = (Label)target;
                    break;
                case 63:
                    masterIP3AddressBox = (RA.CCW.CustomControls.IPAddressUserControl)target;
                    break;
                case 64:
                    masterIP4Label = (Label)target;
                    break;
                case 65:
                    masterIP4AddressBox = (RA.CCW.CustomControls.IPAddressUserControl)target;
                    break;
                case 66:
                    endPointTypeLabel = (Label)target;
                    break;
                case 67:
                    endPointTypeCombo = (ComboBox)target;
                    break;
                case 68:
                    localPortNumberUDPLabel = (Label)target;
                    break;
                case 69:
                    localPortNumberUDPTextBlock = (TextBox)target;
                    break;
                case 70:
                    localPortNumberTCPLabel = (Label)target;
                    break;
                case 71:
                    localPortNumberTCPTextBlock = (TextBox)target;
                    break;
                case 72:
                    keepAliveIntervalLabel = (Label)target;
                    break;
                case 73:
                    keepAliveIntervalTextBlock = (TextBox)target;
                    break;
                case 74:
                    keepAliveIntervalUnitLabel = (Label)target;
                    break;
                case 75:
                    masterTCPPortNumberLabel = (Label)target;
                    break;
                case 76:
                    masterTCPPortNumberTextBlock = (TextBox)target;
                    break;
                case 77:
                    unsolMasterUDPPortNumberLabel = (Label)target;
                    break;
                case 78:
                    unsolMasterUDPPortNumberTextBlock = (TextBox)target;
                    break;
                case 79:
                    initUnsolMasterUDPPortNumberLabel = (Label)target;
                    break;
                case 80:
                    initUnsolMasterUDPPortNumberTextBlock = (TextBox)target;
                    break;
                default:
                    _contentLoaded = true;
                    break;
            }
        }
    }
}
