/*
 * A WPF user control whose content is defined entirely in its paired XAML.
 */
using System.Windows.Controls;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Ethernet Diagnoses
    /// </summary>
    public partial class EthernetDiagnoseControl : UserControl
    {
        public EthernetDiagnoseControl()
        {
            // Loads the XAML layout; named child elements are null until this runs.
            InitializeComponent();
        }
    }
}
