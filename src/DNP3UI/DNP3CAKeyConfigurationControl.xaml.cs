using System.Windows.Controls;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    /// <summary>
    /// The certification authority key section of the DNP3 slave page.
    /// </summary>
    public partial class DNP3CAKeyConfigurationControl : UserControl
    {
        public DNP3CAKeyConfigurationControl()
        {
            InitializeComponent();
        }
    }
}
