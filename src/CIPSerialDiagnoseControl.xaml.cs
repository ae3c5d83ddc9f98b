/*
 * Lays out a serial diagnostics panel whose counter rows depend on the DF1 driver mode: once the
 * XAML loads, the duplicate and bad-counter label/value pairs are moved to mode-specific grid
 * rows, and user mode hides the ENQ pair.
 */
using System.Windows.Controls;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for CIPSerialDiagnoseControl.xaml
    /// </summary>
    public partial class CIPSerialDiagnoseControl : UserControl
    {
        public CIPSerialDiagnoseControl()
        {
            // Must run before InitializePageGridRow, because the named labels and text blocks it
            // moves are created here.
            InitializeComponent();
            InitializePageGridRow();
        }

        #region Private Methods
        private void InitializePageGridRow()
        {
            // With no DF1 object, the rows keep the placement the XAML gives them.
            if (DeviceConfigurationPresenterInterface.CommonDiagnoseFunction.GetDF1ObjectPublic() == null)
            {
                return;
            }

            if (DeviceConfigurationPresenterInterface.CommonDiagnoseFunction.GetDF1ObjectPublic().DF1Mode == DF1ComDriverObject.eDF1Mode.DF1UserMode)
            {
                duplicateRevLbl.SetValue(Grid.RowProperty, 5);
                duplicateRevTlb.SetValue(Grid.RowProperty, 5);
                badCountersRevLbl.SetValue(Grid.RowProperty, 7);
                badCountersRevTlb.SetValue(Grid.RowProperty, 7);                
                // The ENQ row is not counted in user mode; it would sit under the duplicate row.
                enqRevLbl.Visibility = System.Windows.Visibility.Collapsed;
                enqRevTlb.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                // Any mode other than user mode puts these pairs two rows lower, at 7 and 9, and
                // leaves the ENQ pair visible.
                duplicateRevLbl.SetValue(Grid.RowProperty, 7);
                duplicateRevTlb.SetValue(Grid.RowProperty, 7);
                badCountersRevLbl.SetValue(Grid.RowProperty, 9);
                badCountersRevTlb.SetValue(Grid.RowProperty, 9);
            }
        }
        #endregion Private Methods
    }   
}
