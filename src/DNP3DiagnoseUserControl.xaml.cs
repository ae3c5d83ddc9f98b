using System.Windows.Controls;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for DNP3DiagnoseUserControl.xaml
    /// </summary>
    public partial class DNP3DiagnoseUserControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// DNP3DiagnoseUserControl
        /// </summary>
        public DNP3DiagnoseUserControl()
        {
            // Builds the XAML tree; the named labels and text blocks stay null until this call
            // returns.
            this.InitializeComponent();
        }
    }
}
