namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    using TorvaZa.GarriTia;
    using TorvaZa.GarriTia.CCWHelpContext;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Navigation;

    /* This partial class implements the 
     * logic of LegacySerialPortCtrlWPF control, 
     * found in the corresponding xaml file.
    */
    /// <summary>
    /// /serialPort user control Logic
    /// </summary>
    public partial class LegacySerialPortCtrlWPF : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LegacySerialPortCtrlWPF"/> class.
        /// </summary>
        public LegacySerialPortCtrlWPF()
        {
            this.InitializeComponent();

            // The station address entry box reports its text changes to the view model base, so
            // that edits are noticed while typing and not only when focus leaves the box.
            this.StationAddressUpDn.EntryControl.TextChanged += new TextChangedEventHandler(this.NumericUPDownEntryControl_TextChanged);
            this.Loaded += new RoutedEventHandler(this.SerialPortCtrlWPF_Loaded);
            this.Unloaded += new RoutedEventHandler(this.SerialPortCtrlWPF_Unloaded);
            
        }

        #region Private Event Handler
        private void NumericUPDownEntryControl_TextChanged(object sender, TextChangedEventArgs e)
        {
            TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.CCWViewModelBase.NotifyControlTextChange<TextBox>(sender);
        }
        /// <summary>
        /// Handles the MouseEnter event of the LegacySerialPortCtrlWPF control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            this.SetHelpTopic();
        }

        /// <summary>
        /// Handles the Unloaded event of the LegacySerialPortCtrlWPF control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void SerialPortCtrlWPF_Unloaded(object sender, RoutedEventArgs e)
        {
            // Both handlers are attached again on the next Loaded.
            this.DriverCombo.SelectionChanged -= new SelectionChangedEventHandler(this.DriverCombo_SelectionChanged);
            this.StationAddressUpDn.EntryControl.TextChanged -= new TextChangedEventHandler(this.NumericUPDownEntryControl_TextChanged);
        }

        /// <summary>
        /// Handles the Loaded event of the LegacySerialPortCtrlWPF control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void SerialPortCtrlWPF_Loaded(object sender, RoutedEventArgs e)
        {
            this.DriverCombo.SelectionChanged -= new SelectionChangedEventHandler(this.DriverCombo_SelectionChanged);
            this.DriverCombo.SelectionChanged += new SelectionChangedEventHandler(this.DriverCombo_SelectionChanged);
            this.StationAddressUpDn.EntryControl.TextChanged -= new TextChangedEventHandler(this.NumericUPDownEntryControl_TextChanged);
            this.StationAddressUpDn.EntryControl.TextChanged += new TextChangedEventHandler(this.NumericUPDownEntryControl_TextChanged);
            // Runs on Loaded because ActualWidth is zero before the first layout pass.
            this.UpdateSerialPortCommonGrid();
        }

        /// <summary>
        /// Updates the width of the SerialPortCommonGrid control.
        /// </summary>
        private void UpdateSerialPortCommonGrid()
        {
            double setWidth = 0;

            // The index order 0 ASCII, 1 DF1, 2 Modbus must match the order of the items in
            // DriverCombo and the cases in SetActualWidth and GetHelpItemName.
            switch (this.DriverCombo.SelectedIndex)
            {
                case 0:
                    setWidth = this.ASCIIDriverGrid.ColumnDefinitions[1].ActualWidth;
                    break;
                case 1:
                    setWidth = this.DF1DriverGrid.ColumnDefinitions[1].ActualWidth;
                    break;
                case 2:
                    setWidth = this.ModbusDriverGrid.ColumnDefinitions[1].ActualWidth;
                    break;
            }

            this.SetActualWidth(setWidth);
        }

        /// <summary>
        /// Sets the actual width of the SerialPortCommonGrid.
        /// </summary>
        /// <param name="ColumWidth">Width of the colum.</param>
        private void SetActualWidth(double ColumWidth)
        {
            // Column 1 of the shared grid and of the active driver grid are kept equal: whichever
            // is narrower is pinned, through MinWidth and MaxWidth, to the wider one's actual
            // width. If the driver column is at least as wide, the shared column takes its width;
            // otherwise the driver column takes the shared width. For example, a driver column of
            // 140 against a shared column of 120 pins the shared column to 140.
            if (ColumWidth >= this.SerialPortCommonGrid.ColumnDefinitions[1].ActualWidth)
            {
                // A width of 0 comes from an index outside 0 to 2, such as no selection, or from a
                // grid that has not been measured, so the shared column falls back to 100 instead
                // of being pinned to zero.
                if (ColumWidth != 0)
                {
                    this.SerialPortCommonGrid.ColumnDefinitions[1].MinWidth = ColumWidth;
                    this.SerialPortCommonGrid.ColumnDefinitions[1].MaxWidth = ColumWidth;
                }
                else
                {
                    this.SerialPortCommonGrid.ColumnDefinitions[1].MinWidth = 100;
                    this.SerialPortCommonGrid.ColumnDefinitions[1].MaxWidth = 100;
                }
                return;
            }
            // Only the visible driver grid is pinned; the other driver grids keep their own widths
            // until their driver is selected.
            switch (this.DriverCombo.SelectedIndex)
            {
                case 0:
                    this.ASCIIDriverGrid.ColumnDefinitions[1].MinWidth = this.SerialPortCommonGrid.ColumnDefinitions[1].ActualWidth;
                    this.ASCIIDriverGrid.ColumnDefinitions[1].MaxWidth = this.SerialPortCommonGrid.ColumnDefinitions[1].ActualWidth;
                    break;
                case 1:
                    this.DF1DriverGrid.ColumnDefinitions[1].MinWidth = this.SerialPortCommonGrid.ColumnDefinitions[1].ActualWidth;
                    this.DF1DriverGrid.ColumnDefinitions[1].MaxWidth = this.SerialPortCommonGrid.ColumnDefinitions[1].ActualWidth;
                    break;
                case 2:
                    this.ModbusDriverGrid.ColumnDefinitions[1].MinWidth = this.SerialPortCommonGrid.ColumnDefinitions[1].ActualWidth;
                    this.ModbusDriverGrid.ColumnDefinitions[1].MaxWidth = this.SerialPortCommonGrid.ColumnDefinitions[1].ActualWidth;
                    break;
            }
        }

        /// <summary>
        /// Handles the SelectionChanged event of the DriverCombo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void DriverCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Forces a layout pass so that ActualWidth reflects the newly shown driver grid;
            // without it the widths read next would still be those of the previous layout.
            this.UpdateLayout();
            this.UpdateSerialPortCommonGrid();
            this.SetHelpTopic();
            
        }

        /// <summary>
        /// Gets the name of the help item.
        /// </summary>
        /// <returns>Retrieve the differnet help item names.</returns>
        private string GetHelpItemName()
        {
            string HelpItemName;
            switch (this.DriverCombo.SelectedIndex)
            {
                case 0:
                    HelpItemName = "SerialForm_ASCII";
                    break;
                case 1:
                    // DF1 has a second help topic that is used while the remote display link area
                    // is showing.
                    if (this.SerialPortRemoteLCDArea.IsVisible)
                    {
                        HelpItemName = "SerialForm_DF1_RemoteLCD";
                    }
                    else
                    { 
                        HelpItemName = "SerialForm_DF1"; 
                    }
                    break;
                case 2:
                    HelpItemName = "SerialForm_MODBUS";
                    break;
                // Any index outside 0 to 2, including -1 with nothing selected, maps to the
                // communication-port shutdown topic.
                default:
                    HelpItemName = "ShutdownCommunicationPorts";
                    break;
            }

            return HelpItemName;
        }

        /// <summary>
        /// Sets the help topic.
        /// </summary>
        private void SetHelpTopic()
        {
            // The ID is turned into a topic, which then becomes the keyword of the shared help
            // context; hovering over the page or changing the driver both refresh it.
            string HelpTopic = HelpTopicProvider.Instance.GetTopic(this.GetHelpID());
            CCWHelpContextProvider.Instance.SetKeyword(HelpTopic);
        }

        /// <summary>
        /// Gets the help ID.
        /// To handle Micro870 isolated serial port
        /// </summary>
        /// <returns>return help ID</returns>
        private string GetHelpID()
        {
            string HelpID;

            TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.SerialPortViewModel viewModel = this.DataContext as TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.SerialPortViewModel;

            // When the view model has not been bound yet, or is of another type, the topic follows
            // the selected driver.
            if (null != viewModel)
            {
                // Every channel other than the first embedded serial port shares one help ID,
                // whatever driver is selected.
                if (viewModel.Instance != PPICDConstants.COMMSChannelID_EMBD_SERIAL_1)
                {
                    HelpID = "2080-SERIALISOL";
                }
	            else
                {
                    HelpID = this.GetHelpItemName();
                }
            }
            else
	        {
		        HelpID = this.GetHelpItemName();
	        }

            return HelpID;
        }
        #endregion

        private void RemoteLCDLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Switch the right Navigation item to RemoteLCD
            FeaturePagesUIFactory.Instance.NavigateTo(SuperTDBConstants.CAT_RemoteLCD, default(ushort?));
        }
    }

}
