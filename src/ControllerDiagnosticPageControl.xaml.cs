/*
 * Code-behind for a WPF user control; its constructor only loads the layout declared in the
 * control's XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Timers;
using System.Windows;
using System.Windows.Controls;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interface logic for ControllerDiagnosticPageControl.xaml
    /// </summary>
    public partial class ControllerDiagnosticPageControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ControllerDiagnosticPageControl()
        {
            // Named XAML elements exist only after this runs, so constructor code using them must
            // follow it.
            InitializeComponent();
        }
    }
}
