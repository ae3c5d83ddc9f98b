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

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    public partial class EthernetControl : UserControl, IDisposable, IComponentConnector
    {
        private EthernetControlViewModel ethernetControlViewModel;
        private bool _alreadyDisposed;
        private const string DefaultEmptyAddressValue = "0.0.0.0";

        public EthernetControl()
        {
            InitializeComponent();
            SetMinwidth();
        }

        ~EthernetControl()
        {
            Dispose(isDisposing: false);
        }

        public void SetDataContextProperty(object dataContext)
        {
            if (dataContext is EthernetControlViewModel)
            {
                ethernetControlViewModel = (dataContext as EthernetControlViewModel);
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

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ethernetControlViewModel != null)
            {
                ethernetControlViewModel.UpdatePageShown(false);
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
    }
}
