/*
 * Supplies the code-behind for a WPF user control whose layout and behaviour are defined entirely
 * in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for HSCInstructionControl.xaml
    /// </summary>
    public partial class HSCInstructionControl : System.Windows.Controls.UserControl
    {
        public HSCInstructionControl()
        {
            // Loads the XAML markup; without this call the control has none of its declared
            // content.
            InitializeComponent();
        }
    }
}
