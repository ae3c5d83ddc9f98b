using System.Windows;
using System.Windows.Controls;
using TorvaZa.GarriTia.CCWHelpContext;
using TorvaZa.GarriTia.Utilities;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Control container class for diagnose page.
    /// </summary>
    public partial class DiagnoseControlContainer
    {
        #region Fields

        /// <summary>
        /// Constant value for column.
        /// </summary>
        private const int ColumnValue = 0;

        /// <summary>
        /// Constant value for row.
        /// </summary>
        private const int RowValue = 0;

        /// <summary>
        /// Constant value for first value index.
        /// </summary>
        private const int FirstValueIndex = 0;

        /// <summary>
        /// The user control
        /// </summary>
        private UserControl diagnoseUserControl;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnoseControlContainer"/> class.
        /// </summary>
        public DiagnoseControlContainer()
        {
            // Help topic follows focus: it is set on focus and cleared on focus loss or unload, so
            // it never outlives the page.
            InitializeComponent();
            GotFocus += DiagnoseControlContainer_GotFocus;
            LostFocus += DiagnoseControlContainer_LostFocus;
            Unloaded += DiagnoseControlContainer_Unloaded;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the diagnose user control.
        /// </summary>
        public UserControl DiagnoseUserControl
        {
            get => diagnoseUserControl;

            set
            {
                // Assigning the same control again is a no-op, which avoids removing and re-adding
                // it to the grid.
                if (diagnoseUserControl == value)
                {
                    return;
                }

                // The grid hosts at most one child; the old view is removed before the new one is
                // placed at cell 0,0.
                if (mainGrid.Children.Count > 0)
                {
                    mainGrid.Children.Clear();
                }

                // Setting null leaves the grid empty.
                diagnoseUserControl = value;
                if (diagnoseUserControl != null)
                {
                    Grid.SetColumn(diagnoseUserControl, ColumnValue);
                    Grid.SetRow(diagnoseUserControl, RowValue);
                    mainGrid.Children.Insert(FirstValueIndex, diagnoseUserControl);
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets the container height
        /// </summary>
        public double GetContainerHeight()
        {
            // Size is reported from the hosted control's minimum size, falling back to the
            // container's own minimum when empty.
            if (DiagnoseUserControl != null)
            {
                return diagnoseUserControl.MinHeight;
            }

            return MinHeight;
        }

        /// <summary>
        /// Gets the container width
        /// </summary>
        public double GetContainerWidth()
        {
            if (DiagnoseUserControl != null)
            {
                return diagnoseUserControl.MinWidth;
            }

            return MinWidth;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Diagnose control container unloaded. 
        /// </summary>
        /// <param name="sender">The diagnose control container.</param>
        /// <param name="e">The routed event handler.</param>
        private void DiagnoseControlContainer_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearHelpTopic();
        }

        /// <summary>
        /// Diagnose control container lost focus.
        /// </summary>
        /// <param name="sender">The diagnose control container.</param>
        /// <param name="e">The routed event handler.</param>
        private void DiagnoseControlContainer_LostFocus(object sender, RoutedEventArgs e)
        {
            ClearHelpTopic();
        }

        /// <summary>
        /// Diagnose control container got focus.
        /// </summary>
        /// <param name="sender">The diagnose control container.</param>
        /// <param name="e">The routed event handler.</param>
        private void DiagnoseControlContainer_GotFocus(object sender, RoutedEventArgs e)
        {
            // GotFocus is routed, so focus entering any child view also sets the topic, and it is
            // computed for the control hosted at that moment.
            Utility.HighestPriorityHelpTopic = GetHelpTopic();
        }

        /// <summary>
        /// Clear help topic.
        /// </summary>
        private void ClearHelpTopic()
        {
            Utility.HighestPriorityHelpTopic = string.Empty;
        }

        /// <summary>
        /// Gets the help topic id.
        /// </summary>
        /// <returns>The help topic.</returns>
        private string GetHelpTopic()
        {
            if (diagnoseUserControl == null)
            {
                return string.Empty;
            }

            string helpTopicId = string.Empty;
            // Matching is by concrete control type. Any other control type, or a network driver
            // matching none of the checks below, keeps the general network topic or ends up with
            // no topic.
            switch (diagnoseUserControl)
            {
                case NetworkDiagnoseControl _:
                    {
                        helpTopicId = "CommunicationDiagnose";

                        // Serial drivers are checked before Ethernet; among serial drivers, DNP3
                        // slave takes precedence over Modbus, then CIP serial.
                        if (DeviceConfigurationPresenterInterface.CommonDiagnoseFunction.IsSerialPortDriver)
                        {
                            if (DeviceConfigurationPresenterInterface.CommonDiagnoseFunction.IsDNP3Slave)
                            {
                                helpTopicId = "CommunicationDiagnoseDNP3";
                            }
                            else if (DeviceConfigurationPresenterInterface.CommonDiagnoseFunction.IsModBusDriver)
                            {
                                helpTopicId = "CommunicationDiagnoseModbusRTU";
                            }
                            else if (DeviceConfigurationPresenterInterface.CommonDiagnoseFunction.IsCIPSerialDriver)
                            {
                                helpTopicId = "CommunicationDiagnoseCIPSerial";
                            }
                        }
                        else if (DeviceConfigurationPresenterInterface.CommonDiagnoseFunction.IsEthernetDriver)
                        {
                            if (DeviceConfigurationPresenterInterface.CommonDiagnoseFunction.IsEthernetDNP3SlaveType)
                            {
                                helpTopicId = "CommunicationDiagnoseDNP3";
                            }
                        }

                        break;
                    }
                case ControllerDiagnosticPageControl _:
                    {
                        helpTopicId = "ControllerDiagnose";
                        break;
                    }
                case FaultsDiagnosticControl _:
                case FaultLogListControl _:
                    {
                        helpTopicId = "StartupFaultDiagnose";
                        break;
                    }
            }

            // An empty id skips the provider lookup and clears the help topic.
            if (string.IsNullOrEmpty(helpTopicId))
            {
                return string.Empty;
            }

            return HelpTopicProvider.Instance.GetTopic(helpTopicId);
        }

        #endregion
    }
}
