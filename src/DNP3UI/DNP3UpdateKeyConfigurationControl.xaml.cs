using System.Windows.Controls;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    /// <summary>
    /// The update key section of the DNP3 slave page.
    /// </summary>
    public partial class DNP3UpdateKeyConfigurationControl : UserControl
    {
        public DNP3UpdateKeyConfigurationControl()
        {
            InitializeComponent();
        }
    }
}
