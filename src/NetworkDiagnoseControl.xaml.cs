/*
 * Code-behind for a WPF user control that hosts a swappable diagnostic info panel inside mainGrid.
 * It forwards combo box selections and a reset click to a NetworkDiagnoseViewModel. The view model
 * must be supplied through SetDataContextProperty first; until then, every handler returns without
 * effect. The DiagnoseInfoControl setter keeps at most one hosted panel, at child index 1.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for NetworkDiagnoseControl.xaml
    /// </summary>
#pragma warning disable

    public partial class NetworkDiagnoseControl : System.Windows.Controls.UserControl
    {
        #region Fields

        /// <summary>
        /// Position of the hosted info panel among mainGrid's children; the setter removes the old
        /// panel from this index and inserts the new one here.
        /// </summary>
        private const int diagnoseInfoIndex = 1;
        private System.Windows.Controls.UserControl diagnoseInfoControl;

        private const int columnValue = 0;
        private const int rowValue = 1;
        /// <summary>
        /// Once mainGrid holds this many children, the child at index 1 is treated as the current
        /// panel and removed before a new one is placed.
        /// </summary>
        private const int maxUserControlCount = 2;
        
        private NetworkDiagnoseViewModel networkDiagnoseViewModel = null;

        #endregion

        #region Constructors

        public NetworkDiagnoseControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Internal Functions

        public void SetDataContextProperty(object dataContext)
        {
            // An argument of any other type, or null, leaves any previously stored view model in
            // place rather than clearing it.
            if (dataContext is NetworkDiagnoseViewModel)
            {
                this.networkDiagnoseViewModel = dataContext as NetworkDiagnoseViewModel;
            }
        }

        #endregion

        #region Public Functions

        public System.Windows.Controls.UserControl DiagnoseInfoControl
        {
            get
            {
                return this.diagnoseInfoControl;
            }
            set
            {
                if (this.diagnoseInfoControl != value)
                {
                    // For example, with two children (the fixed content plus an old panel) the
                    // child at index 1 is removed; with only one child nothing is removed.
                    if (this.mainGrid.Children.Count >= maxUserControlCount)
                    {
                        this.mainGrid.Children.Remove(this.mainGrid.Children[NetworkDiagnoseControl.diagnoseInfoIndex]);
                    }

                    // Assigning null still removes the old panel and leaves the slot empty.
                    this.diagnoseInfoControl = value;
                    if (this.diagnoseInfoControl != null)
                    {
                        Grid.SetColumn(this.diagnoseInfoControl, NetworkDiagnoseControl.columnValue);
                        Grid.SetRow(this.diagnoseInfoControl, NetworkDiagnoseControl.rowValue);
                        // The grid must already hold at least one child, because inserting at
                        // index 1 needs Count of at least 1.
                        this.mainGrid.Children.Insert(NetworkDiagnoseControl.diagnoseInfoIndex, this.diagnoseInfoControl);
                    }
                }
            }
        }
        
        #region PortType Control
        private void serialPortTypeDiagnoseCombo_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (null == this.networkDiagnoseViewModel)
            {
                return;
            }

            int newSelectedIndex = serialPortTypeDiagnoseCombo.SelectedIndex;
            
            // SelectedIndex is -1 when a combo box has no selection, and such changes are not
            // passed on.
            if (newSelectedIndex < 0)
            {
                return;
            }
            
            this.networkDiagnoseViewModel.ChangePortTypeIndex(newSelectedIndex);
        }

        private void diagnoseCommPortTypeCombo_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (null == this.networkDiagnoseViewModel)
            {
                return;
            }

            int newSelectedIndex = diagnoseCommPortTypeCombo.SelectedIndex;

            if (newSelectedIndex < 0)
            {
                return;
            }

            this.networkDiagnoseViewModel.ChangeCommPortTypeIndex(newSelectedIndex);
        }

        private void ethernetProtocolCombo_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (null == this.networkDiagnoseViewModel)
            {
                return;
            }

            int newSelectedIndex = ethernetProtocolCombo.SelectedIndex;
            
            if (newSelectedIndex < 0)
            {
                return;
            }
            
            this.networkDiagnoseViewModel.ChangeProtocolTypeIndex(newSelectedIndex);

        }
        #endregion

        private void serialResetButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (null != this.networkDiagnoseViewModel)
            {
                // The counter reset happens entirely inside the view model.
                networkDiagnoseViewModel.ResetCounters();
            }
        }

        #endregion
    }
}
