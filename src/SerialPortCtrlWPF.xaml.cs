/*
 * Code-behind for a WPF user control that edits serial port settings for a SerialPortViewModel
 * supplied as its DataContext. When the view model reports a Driver change, the control runs a
 * layout pass, matches the second column of the shared grid to the grid of the active driver, and
 * updates the context help keyword. The DF1 combo boxes form a cascade: the mode choice rebuilds
 * the media and control-line lists, the media choice rebuilds the control-line list, and each
 * handler ends in ResetRtsPosition, which moves the RTS delay rows. Navigation requests for the
 * "SerialPort" page focus one of the store-and-forward text boxes after telling the view model
 * which field was requested. The ASCII and Modbus control-line handlers reset the selected index
 * according to the view model's hardware implementation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using TorvaZa.GarriTia.CCWHelpContext;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel;
using RA.CCW.Framework.Types;
using RA.CCW.Micro800.Globalization;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
using RA.CCW.NavigationService;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using System.Windows.Controls.Primitives;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
  /// <summary>
  /// Interaction logic for SerialPortCtrlWPF.xaml
  /// </summary>
  public partial class SerialPortCtrlWpf : UserControl, INavigationHandler
  {
    /// <summary>
    /// Set only in UserControl_DataContextChanged and null until a SerialPortViewModel arrives as
    /// DataContext; the layout, help and combo-box handlers read it without a null check, so they
    /// need that DataContext first.
    /// </summary>
    private SerialPortViewModel viewModel;

    #region Constructor
    /// <summary>
    /// Subscribes the station address text hook and the Loaded and Unloaded pair that keeps that
    /// hook balanced.
    /// </summary>
    public SerialPortCtrlWpf()
    {
      this.InitializeComponent();

      // Removed on every Unloaded and attached again on the next Loaded.
      stationAddressUpDn.EntryControl.TextChanged += new TextChangedEventHandler(NumericUPDownEntryControl_TextChanged);
      this.Loaded += SerialPortCtrlWPF_Loaded;
      this.Unloaded += SerialPortCtrlWPF_Unloaded;

    }

    #endregion

    #region Private Methods
    /// <summary>
    /// Only a "Driver" change triggers the relayout and help update; every other property name is
    /// ignored.
    /// </summary>
    void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Driver")
      {
        DriverChanged();
      }
    }

    private void NumericUPDownEntryControl_TextChanged(object sender, TextChangedEventArgs e)
    {
      // Passes the inner entry TextBox as sender to the shared view-model helper, so text typed
      // into the up-down control is reported like any other TextBox edit.
      CCWViewModelBase.NotifyControlTextChange<TextBox>(sender);
    }

    /// <summary>
    /// Resets the help keyword whenever the pointer enters, so help follows the driver and port
    /// currently shown.
    /// </summary>
    private void OnMouseEnterHandler(object sender, MouseEventArgs e)
    {
      SetHelpTopic();
    }

    private void SerialPortCtrlWPF_Unloaded(object sender, System.Windows.RoutedEventArgs e)
    {
      // Removing with a new delegate instance works because delegates compare equal on target and
      // method.
      stationAddressUpDn.EntryControl.TextChanged -= new TextChangedEventHandler(NumericUPDownEntryControl_TextChanged);
    }
    void SerialPortCtrlWPF_Loaded(object sender, System.Windows.RoutedEventArgs e)
    {
      // Removing before adding keeps exactly one subscription: the constructor attaches once, and
      // without this removal the first Loaded would attach a second handler.
      stationAddressUpDn.EntryControl.TextChanged -= new TextChangedEventHandler(NumericUPDownEntryControl_TextChanged);
      stationAddressUpDn.EntryControl.TextChanged += new TextChangedEventHandler(NumericUPDownEntryControl_TextChanged);
      // Column ActualWidth values exist only after layout, so width matching runs on Loaded rather
      // than in the constructor.
      UpdateSerialPortCommonGrid();
    }

    /// <summary>
    /// Reads the measured width of column 1 in the grid for the active driver; any other Driver
    /// value, such as DISABLED, leaves the width at 0 and hands that to SetActualWidth.
    /// </summary>
    private void UpdateSerialPortCommonGrid()
    {
      double actualWidth = 0;
      switch (viewModel.Driver)
      {
        case SerialPortObject.eComDriver.DF1_FULL_SELCTED:
          actualWidth = df1DriverGrid.ColumnDefinitions[1].ActualWidth;
          break;
        case SerialPortObject.eComDriver.E_IP_SELECTED:
          actualWidth = asciiDriverGrid.ColumnDefinitions[1].ActualWidth;
          break;
        case SerialPortObject.eComDriver.DNP3_SELECTED:
          actualWidth = Dnp3SlaveDriverGrid.ColumnDefinitions[1].ActualWidth;
          break;
        case SerialPortObject.eComDriver.MODBUS_SELECTED:
          actualWidth = modBusDriverGrid.ColumnDefinitions[1].ActualWidth;
          break;
      }

      SetActualWidth(actualWidth);
    }

    /// <summary>
    /// Pins column 1 of the shared grid and of the active driver grid to the wider of the two by
    /// setting MinWidth and MaxWidth equal. Example: driver column 150 and shared column 120 pin
    /// the shared column to 150; driver column 80 and shared column 120 pin the driver column to
    /// 120.
    /// </summary>
    private void SetActualWidth(double columnWidth)
    {
      if (columnWidth >= serialPortCommonGrid.ColumnDefinitions[1].ActualWidth)
      {
        // A width at or below 0.000001 counts as unmeasured, so when both columns measure 0 the
        // shared column falls back to a fixed 100.
        if (columnWidth > 0.000001)
        {
          serialPortCommonGrid.ColumnDefinitions[1].MinWidth = columnWidth;
          serialPortCommonGrid.ColumnDefinitions[1].MaxWidth = columnWidth;
        }
        else
        {
          serialPortCommonGrid.ColumnDefinitions[1].MinWidth = 100;
          serialPortCommonGrid.ColumnDefinitions[1].MaxWidth = 100;
        }
      }
      else
      {
        // Here the shared column is wider, so the driver grid takes its width; a Driver value not
        // listed, for example DISABLED with a measured shared column, changes nothing.
        switch (viewModel.Driver)
        {
          case SerialPortObject.eComDriver.DF1_FULL_SELCTED:
            df1DriverGrid.ColumnDefinitions[1].MinWidth = serialPortCommonGrid.ColumnDefinitions[1].ActualWidth;
            df1DriverGrid.ColumnDefinitions[1].MaxWidth = serialPortCommonGrid.ColumnDefinitions[1].ActualWidth;
            break;
          case SerialPortObject.eComDriver.E_IP_SELECTED:
            asciiDriverGrid.ColumnDefinitions[1].MinWidth = serialPortCommonGrid.ColumnDefinitions[1].ActualWidth;
            asciiDriverGrid.ColumnDefinitions[1].MaxWidth = serialPortCommonGrid.ColumnDefinitions[1].ActualWidth;
            break;
          case SerialPortObject.eComDriver.DNP3_SELECTED:
            Dnp3SlaveDriverGrid.ColumnDefinitions[1].MinWidth = serialPortCommonGrid.ColumnDefinitions[1].ActualWidth;
            Dnp3SlaveDriverGrid.ColumnDefinitions[1].MaxWidth = serialPortCommonGrid.ColumnDefinitions[1].ActualWidth;
            break;
          case SerialPortObject.eComDriver.MODBUS_SELECTED:
            modBusDriverGrid.ColumnDefinitions[1].MinWidth = serialPortCommonGrid.ColumnDefinitions[1].ActualWidth;
            modBusDriverGrid.ColumnDefinitions[1].MaxWidth = serialPortCommonGrid.ColumnDefinitions[1].ActualWidth;
            break;
        }
      }
    }

    private void DriverChanged()
    {
      // Forces a synchronous layout pass so the newly shown driver grid has current ActualWidth
      // values before they are read.
      UpdateLayout();
      UpdateSerialPortCommonGrid();
      SetHelpTopic();
    }
    /// <summary>
    /// Maps the active driver to a help item name; DF1 picks the Remote LCD variant while that area
    /// is visible, and a Driver value not listed returns an empty string.
    /// </summary>
    private string GetHelpItemName()
    {
      string stTopic = string.Empty;
      switch (viewModel.Driver)
      {
        case SerialPortObject.eComDriver.DF1_FULL_SELCTED://DF1
          if (serialPortRemoteLcdArea.IsVisible)
            stTopic = "SerialForm_DF1_RemoteLCD";
          else
            stTopic = "SerialForm_DF1";
          break;
        case SerialPortObject.eComDriver.E_IP_SELECTED://ASCII
          stTopic = "SerialForm_ASCII";
          break;
        case SerialPortObject.eComDriver.DNP3_SELECTED://DNP3
          stTopic = "SerialForm_DNP3";
          break;
        case SerialPortObject.eComDriver.MODBUS_SELECTED://Modbus
          stTopic = "SerialForm_MODBUS";
          break;
        case SerialPortObject.eComDriver.DISABLED://None
          stTopic = "ShutdownCommunicationPorts";
          break;
      }
      return stTopic;
    }
    private void SetHelpTopic()
    {
      // Turns the help id into a topic through the topic provider and publishes it as the context
      // help keyword.
      string helpTopic = HelpTopicProvider.Instance.GetTopic(GetHelpID());
      CCWHelpContextProvider.Instance.SetKeyword(helpTopic);
    }
    private string GetHelpID()
    {
      // Only the channel equal to COMMSChannelID_EMBD_SERIAL_1 gets a driver-specific topic; every
      // other instance uses the fixed id below.
      if (viewModel.Instance != PPICDConstants.COMMSChannelID_EMBD_SERIAL_1)
        return "2080-SERIALISOL";
      else
        return GetHelpItemName();
    }

    void RemoteLCDLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
      // Opens the Remote LCD category page with no extra argument when the hyperlink is followed.
      FeaturePagesUIFactory.Instance.NavigateTo(SuperTDBConstants.CAT_RemoteLCD, null);
    }

    /// <summary>
    /// Rebuilds the DF1 media and control-line choices for mode indexes 0 to 3, selecting RS232 and
    /// No Handshake, the last control-line entry, in each case; any other index leaves the lists as
    /// they are but still repositions the RTS rows. Changing the media selection here can raise
    /// DF1MediaComboBox_SelectionChanged, which builds the control-line list again from the same
    /// mode index, so the two handlers must stay consistent.
    /// </summary>
    private void DF1ModeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      var lstMediaValues = new List<string>();
      var lstControlLineValues = new List<string>();

      switch(df1ModeComboBox.SelectedIndex)
      {
        // Mode 0 offers RS232 only, with Full Duplex and No Handshake as control lines; index 1 is
        // No Handshake.
        case 0:
          lstMediaValues.Add(PresentationAndUIRes.DF1DriverHardwareImpRS232RangeValue);
          df1MediaComboBox.ItemsSource = lstMediaValues;
          df1MediaComboBox.SelectedIndex = 0;
          // SelectedValue is set to the same string as the item at SelectedIndex, so both settings
          // point at one entry.
          df1MediaComboBox.SelectedValue = PresentationAndUIRes.DF1DriverHardwareImpRS232RangeValue;

          lstControlLineValues.Add(PresentationAndUIRes.DF1DriverFullDuplexRangeValue);
          lstControlLineValues.Add(PresentationAndUIRes.DF1DriverNoHandshakeRangeValue);
          df1ControlLineComboBox.ItemsSource = lstControlLineValues;
          df1ControlLineComboBox.SelectedIndex = 1;
          df1ControlLineComboBox.SelectedValue = PresentationAndUIRes.DF1DriverNoHandshakeRangeValue;

          break;

        // Mode 1 adds RS485 as a media choice and offers Half Duplex and No Handshake; index 1 is
        // No Handshake.
        case 1:
          lstMediaValues.Add(PresentationAndUIRes.DF1DriverHardwareImpRS232RangeValue);
          lstMediaValues.Add(PresentationAndUIRes.DF1DriverHardwareImpRS485RangeValue);
          df1MediaComboBox.ItemsSource = lstMediaValues;
          df1MediaComboBox.SelectedIndex = 0;
          df1MediaComboBox.SelectedValue = PresentationAndUIRes.DF1DriverHardwareImpRS232RangeValue;

          lstControlLineValues.Add(PresentationAndUIRes.DF1DriverHalfDuplexRangeValue);
          lstControlLineValues.Add(PresentationAndUIRes.DF1DriverNoHandshakeRangeValue);
          df1ControlLineComboBox.ItemsSource = lstControlLineValues;
          df1ControlLineComboBox.SelectedIndex = 1;
          df1ControlLineComboBox.SelectedValue = PresentationAndUIRes.DF1DriverNoHandshakeRangeValue;
          break;

        // Mode 2 offers both media and all three of Full Duplex, Half Duplex and No Handshake;
        // index 2 is No Handshake.
        case 2:
          lstMediaValues.Add(PresentationAndUIRes.DF1DriverHardwareImpRS232RangeValue);
          lstMediaValues.Add(PresentationAndUIRes.DF1DriverHardwareImpRS485RangeValue);
          df1MediaComboBox.ItemsSource = lstMediaValues;
          df1MediaComboBox.SelectedIndex = 0;
          df1MediaComboBox.SelectedValue = PresentationAndUIRes.DF1DriverHardwareImpRS232RangeValue;

          lstControlLineValues.Add(PresentationAndUIRes.DF1DriverFullDuplexRangeValue);
          lstControlLineValues.Add(PresentationAndUIRes.DF1DriverHalfDuplexRangeValue);
          lstControlLineValues.Add(PresentationAndUIRes.DF1DriverNoHandshakeRangeValue);
          df1ControlLineComboBox.ItemsSource = lstControlLineValues;
          df1ControlLineComboBox.SelectedIndex = 2;
          df1ControlLineComboBox.SelectedValue = PresentationAndUIRes.DF1DriverNoHandshakeRangeValue;
          break;

        // Mode 3 is RS232 only and replaces Full Duplex with Half Duplex DCD; index 2 is No
        // Handshake.
        case 3:
          lstMediaValues.Add(PresentationAndUIRes.DF1DriverHardwareImpRS232RangeValue);
          df1MediaComboBox.ItemsSource = lstMediaValues;
          df1MediaComboBox.SelectedIndex = 0;
          df1MediaComboBox.SelectedValue = PresentationAndUIRes.DF1DriverHardwareImpRS232RangeValue;

          lstControlLineValues.Add(PresentationAndUIRes.DF1DriverHalfDuplexRangeValue);
          lstControlLineValues.Add(PresentationAndUIRes.DF1DriverHalfDuplexDCDRangeValue);
          lstControlLineValues.Add(PresentationAndUIRes.DF1DriverNoHandshakeRangeValue);
          df1ControlLineComboBox.ItemsSource = lstControlLineValues;
          df1ControlLineComboBox.SelectedIndex = 2;
          df1ControlLineComboBox.SelectedValue = PresentationAndUIRes.DF1DriverNoHandshakeRangeValue;
          break;
      }
      ResetRtsPosition();
    }

    /// <summary>
    /// Media index 1, the second media entry, which exists only in modes 1 and 2, narrows the
    /// control lines to No Handshake alone; any other media choice gets the same control-line list
    /// the mode handler builds for the current mode index.
    /// </summary>
    private void DF1MediaComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      var lstControlLineValues = new List<string>();

      if (df1MediaComboBox.SelectedIndex == 1)
      {
        lstControlLineValues.Add(PresentationAndUIRes.DF1DriverNoHandshakeRangeValue);
        df1ControlLineComboBox.ItemsSource = lstControlLineValues;
        df1ControlLineComboBox.SelectedIndex = 0;
        df1ControlLineComboBox.SelectedValue = PresentationAndUIRes.DF1DriverNoHandshakeRangeValue;
      }
      else if (df1ModeComboBox.SelectedIndex == 0)
      {
        lstControlLineValues.Add(PresentationAndUIRes.DF1DriverFullDuplexRangeValue);
        lstControlLineValues.Add(PresentationAndUIRes.DF1DriverNoHandshakeRangeValue);
        df1ControlLineComboBox.ItemsSource = lstControlLineValues;
        df1ControlLineComboBox.SelectedIndex = 1;
        df1ControlLineComboBox.SelectedValue = PresentationAndUIRes.DF1DriverNoHandshakeRangeValue;
      }
      else if (df1ModeComboBox.SelectedIndex == 1)
      {
        lstControlLineValues.Add(PresentationAndUIRes.DF1DriverHalfDuplexRangeValue);
        lstControlLineValues.Add(PresentationAndUIRes.DF1DriverNoHandshakeRangeValue);
        df1ControlLineComboBox.ItemsSource = lstControlLineValues;
        df1ControlLineComboBox.SelectedIndex = 1;
        df1ControlLineComboBox.SelectedValue = PresentationAndUIRes.DF1DriverNoHandshakeRangeValue;
      }
      else if (df1ModeComboBox.SelectedIndex == 2)
      {
        lstControlLineValues.Add(PresentationAndUIRes.DF1DriverFullDuplexRangeValue);
        lstControlLineValues.Add(PresentationAndUIRes.DF1DriverHalfDuplexRangeValue);
        lstControlLineValues.Add(PresentationAndUIRes.DF1DriverNoHandshakeRangeValue);
        df1ControlLineComboBox.ItemsSource = lstControlLineValues;
        df1ControlLineComboBox.SelectedIndex = 2;
        df1ControlLineComboBox.SelectedValue = PresentationAndUIRes.DF1DriverNoHandshakeRangeValue;
      }
      else if (df1ModeComboBox.SelectedIndex == 3)
      {
        lstControlLineValues.Add(PresentationAndUIRes.DF1DriverHalfDuplexRangeValue);
        lstControlLineValues.Add(PresentationAndUIRes.DF1DriverHalfDuplexDCDRangeValue);
        lstControlLineValues.Add(PresentationAndUIRes.DF1DriverNoHandshakeRangeValue);
        df1ControlLineComboBox.ItemsSource = lstControlLineValues;
        df1ControlLineComboBox.SelectedIndex = 2;
        df1ControlLineComboBox.SelectedValue = PresentationAndUIRes.DF1DriverNoHandshakeRangeValue;
      }
      ResetRtsPosition();
    }


    /// <summary>
    /// A control-line change can move between the half duplex entry and the others, so the RTS rows
    /// are placed again.
    /// </summary>
    private void DF1ControlLineComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      ResetRtsPosition();
    }

    /// <summary>
    /// Moves the RTS off-delay and send-delay rows up one row when the half duplex entry is chosen
    /// for modes 1 or 2. Example: mode 1 with control index 0, or mode 2 with control index 1, both
    /// Half Duplex in the lists built above, give rows 12 and 13; any other pair gives rows 13 and
    /// 14.
    /// </summary>
    private void ResetRtsPosition()
    {
      // With media index 1 the rows are left where they are.
      if (df1MediaComboBox.SelectedIndex == 1)
        return;

      if((df1ModeComboBox.SelectedIndex == 1 && df1ControlLineComboBox.SelectedIndex == 0) || 
        (df1ModeComboBox.SelectedIndex == 2 && df1ControlLineComboBox.SelectedIndex == 1))
      {
        df1DriverRtsOffDelayLabel.SetValue(Grid.RowProperty, 12);
        df1RtsOffDelayStackPanel.SetValue(Grid.RowProperty, 12);
        df1DriverRtsSendDelayLabel.SetValue(Grid.RowProperty, 13);
        df1DriverRtsSendDelayStackPanel.SetValue(Grid.RowProperty, 13);
      }
      else
      {
        df1DriverRtsOffDelayLabel.SetValue(Grid.RowProperty, 13);
        df1RtsOffDelayStackPanel.SetValue(Grid.RowProperty, 13);
        df1DriverRtsSendDelayLabel.SetValue(Grid.RowProperty, 14);
        df1DriverRtsSendDelayStackPanel.SetValue(Grid.RowProperty, 14);
      }
    }

    /// <summary>
    /// Accepts only a Micro800 feature-page context whose PageName is "SerialPort"; any other
    /// context type, including null, is refused.
    /// </summary>
    public bool CanHandleNavigation(INavigationContext context)
    {
      Micro800FeaturePageControlNavigationContext fpNavigationContext = context as Micro800FeaturePageControlNavigationContext;
      if (fpNavigationContext != null && fpNavigationContext.PageName == "SerialPort")
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// A null or foreign context and an empty Level1 are ignored. Level1 is compared with five
    /// resource field names; a match passes Level1 to the view model's NavigateToSaFcv and then
    /// focuses the matching text box, and an unmatched Level1 does nothing.
    /// </summary>
    public void HandleNavigation(INavigationContext navigationContext)
    {
      Micro800FeaturePageControlNavigationContext argNavigationContext = navigationContext as Micro800FeaturePageControlNavigationContext;
      if (argNavigationContext == null)
      {
        return;
      }
      if (string.IsNullOrEmpty(argNavigationContext.Level1))
      {
        return;
      }

      if (argNavigationContext.Level1 == DataAndMetadataRes.DF1DriverStoreandForwardConfigVariable)
      {
        viewModel.NavigateToSaFcv(argNavigationContext.Level1);
        storeAndForwardVariableTextBox.Focus();
      }
      else if (argNavigationContext.Level1 == DataAndMetadataRes.DF1DriverPriorityHighTextBox)
      {
        viewModel.NavigateToSaFcv(argNavigationContext.Level1);
        priorityHighTextBox.Focus();
      }
      else if (argNavigationContext.Level1 == DataAndMetadataRes.DF1DriverPriorityLowTextBox)
      {
        viewModel.NavigateToSaFcv(argNavigationContext.Level1);
        priorityLowTextBox.Focus();
      }
      else if (argNavigationContext.Level1 == DataAndMetadataRes.DF1DriverNormalHighTextBox)
      {
        viewModel.NavigateToSaFcv(argNavigationContext.Level1);
        normalHighTextBox.Focus();
      }
      else if (argNavigationContext.Level1 == DataAndMetadataRes.DF1DriverNormalLowTextBox)
      {
        viewModel.NavigateToSaFcv(argNavigationContext.Level1);
        normalLowTextBox.Focus();
      }
    }

    /// <summary>
    /// Resets the ASCII control-line index by hardware implementation. With RS232_NO_HANDSHAKE the
    /// selected text maps No Handshake to 0, Full Duplex to 1, Half Duplex to 2 and any other text
    /// to 0; with RS232_DF1_POINT_TO_POINT only No Handshake is moved to 0; any other
    /// implementation forces index 0.
    /// </summary>
    private void ASCIIControlLineComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (viewModel.HardwareImplementation == SerialPortObject.eHardwareImplementation.RS232_NO_HANDSHAKE)
      {
        // Comparison is ordinal, so the item text must match the resource string exactly,
        // including case.
        if (String.Equals(asciiControlLineComboBox.SelectedItem.ToString(), PresentationAndUIRes.SerialPortEControlLineNoHandshakeRangeValue, StringComparison.Ordinal))
        {
          asciiControlLineComboBox.SelectedIndex = 0;
        }
        else if (String.Equals(asciiControlLineComboBox.SelectedItem.ToString(), PresentationAndUIRes.SerialPortEControlLineFullDuplexRangeValue, StringComparison.Ordinal))
        {
          asciiControlLineComboBox.SelectedIndex = 1;
        }
        else if (String.Equals(asciiControlLineComboBox.SelectedItem.ToString(), PresentationAndUIRes.SerialPortEControlLineHalfDuplexRangeValue, StringComparison.Ordinal))
        {
          asciiControlLineComboBox.SelectedIndex = 2;
        }
        else
        {
          asciiControlLineComboBox.SelectedIndex = 0;
        }
      }
      else if (viewModel.HardwareImplementation == SerialPortObject.eHardwareImplementation.RS232_DF1_POINT_TO_POINT)
      {
        if (String.Equals(asciiControlLineComboBox.SelectedItem.ToString(), PresentationAndUIRes.SerialPortEControlLineNoHandshakeRangeValue, StringComparison.Ordinal))
        {
          asciiControlLineComboBox.SelectedIndex = 0;
        }
      }
      else
      {
        asciiControlLineComboBox.SelectedIndex = 0;
      }
    }

    /// <summary>
    /// Same scheme for Modbus: with RS232_NO_HANDSHAKE the 3-wire entry maps to 0, RTS/CTS to 1 and
    /// any other text to 0; with RS232_DF1_POINT_TO_POINT only the 3-wire entry is moved to 0; any
    /// other implementation forces index 0.
    /// </summary>
    private void ModBusControlLineComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if(viewModel.HardwareImplementation == SerialPortObject.eHardwareImplementation.RS232_NO_HANDSHAKE)
      {
        if (String.Equals(modBusControlLineComboBox.SelectedItem.ToString(), PresentationAndUIRes.ModbusDriverMediaRS2323WireRangeValue, StringComparison.Ordinal))
        {
          modBusControlLineComboBox.SelectedIndex = 0;
        }
        else if (String.Equals(modBusControlLineComboBox.SelectedItem.ToString(), PresentationAndUIRes.ModbusDriverRS232RtsCtsRangeValue, StringComparison.Ordinal))
        {
          modBusControlLineComboBox.SelectedIndex = 1;
        }
        else
        {
          modBusControlLineComboBox.SelectedIndex = 0;
        }
      }
      else if(viewModel.HardwareImplementation == SerialPortObject.eHardwareImplementation.RS232_DF1_POINT_TO_POINT)
      {
        if (String.Equals(modBusControlLineComboBox.SelectedItem.ToString(), PresentationAndUIRes.ModbusDriverMediaRS2323WireRangeValue, StringComparison.Ordinal))
        {
          modBusControlLineComboBox.SelectedIndex = 0;
        }
      }
      else
      {
        modBusControlLineComboBox.SelectedIndex = 0;
      }
    }



    /// <summary>
    /// Each new view model gets a PropertyChanged subscription, and the previous one loses it.
    /// </summary>
    private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // Detaching from the previous view model first means a replaced view model no longer drives
      // relayout or help changes.
      if (viewModel != null)
        viewModel.PropertyChanged -= ViewModel_PropertyChanged;
      // A DataContext that is not a SerialPortViewModel leaves the field null and subscribes
      // nothing.
      viewModel = e.NewValue as SerialPortViewModel;
      if (viewModel != null)
        viewModel.PropertyChanged += ViewModel_PropertyChanged;
    }
    #endregion
  }
}
