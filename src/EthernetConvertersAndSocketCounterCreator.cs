/*
 * Converts device enum values to and from bool for WPF bindings, and builds the socket counter
 * diagnostic control. Both converters show a null source as true and turn null or true back into
 * the enabled or settable value, so only an explicit false selects Disabled or Dhcp. The control
 * creator attaches the view model only when it is a SocketCounterViewModel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using System.Windows.Data;


namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    [ValueConversion(typeof(EthernetLinkObject.eAdminState), typeof(bool))]
    public class EnablePortStateToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null source shows as true, in step with ConvertBack's Enabled default.
            if(value == null) return true;
            return (EthernetLinkObject.eAdminState)value == EthernetLinkObject.eAdminState.Enabled;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            EthernetLinkObject.eAdminState state = EthernetLinkObject.eAdminState.Enabled;
            if(value == null) return state;

            // Only false changes the state: unchecking a bound box yields Disabled, while true
            // keeps Enabled.
            if((bool)value == false) state = EthernetLinkObject.eAdminState.Disabled;
            return state;
        }
    }
    public class SettableConfigToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return true;
            // Any value other than Settable, such as Dhcp, shows as false.
            return ((TCPIPObject.eStartupConfig)value == TCPIPObject.eStartupConfig.Settable);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TCPIPObject.eStartupConfig state = TCPIPObject.eStartupConfig.Settable;
            if (value == null) return state;

            if ((bool)value == false) state = TCPIPObject.eStartupConfig.Dhcp;
            return state;
        }
    }
    public class SocketCounterControlCreator : INetworkDiagnoseControlCreator
    {
        public UserControl CreateControl(NetworkDiagnosePortViewModelBase viewModel)
        {
            SocketCounterUserControl control = new SocketCounterUserControl();
            // Other view model types leave DataContext unset here, but the control is still
            // returned.
            if(viewModel is SocketCounterViewModel)
                control.DataContext = viewModel;
            return control;
        }
    }
}
