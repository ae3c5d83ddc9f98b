/*
 * Backs a WPF user control that adds no logic of its own beyond building the layout declared in
 * its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for HSCInputFilter.xaml
    /// </summary>
    public partial class HSCInputFilter : System.Windows.Controls.UserControl
    {
        public HSCInputFilter()
        {
            // Loads the XAML markup, which creates the control's declared elements.
            InitializeComponent();
        }
    }
}
