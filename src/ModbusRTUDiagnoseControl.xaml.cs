/*
 * WPF user control code-behind whose constructor only loads the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for ModbusRTUDiagnoseControl.xaml
    /// </summary>
    public partial class ModbusRTUDiagnoseControl : UserControl
    {
        public ModbusRTUDiagnoseControl()
        {
            // Named XAML elements stay null until this call completes.
            InitializeComponent();
        }
    }
}
