/*
 * Code-behind for a WPF user control whose only logic is loading its XAML-defined content.
 */
using System.Windows.Controls;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for HSCUdfbControl.xaml
    /// </summary>
    public partial class HSCUdfbControl : UserControl
    {
        public HSCUdfbControl()
        {
            this.InitializeComponent();
        }
    }
}
