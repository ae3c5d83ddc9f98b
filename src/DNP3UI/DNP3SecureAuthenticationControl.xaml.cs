using System.Windows.Controls;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    /// <summary>
    /// The secure authentication section of the DNP3 slave page.
    /// </summary>
    public partial class DNP3SecureAuthenticationControl : UserControl
    {
        public DNP3SecureAuthenticationControl()
        {
            InitializeComponent();
        }
    }
}
