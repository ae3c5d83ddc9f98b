/*
 * Builds the WPF user control from its markup through InitializeComponent and adds no behavior of
 * its own here.
 */
namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages {
    
    
    /// <summary>
    /// SocketCounterUserControl
    /// </summary>
    public partial class SocketCounterUserControl : System.Windows.Controls.UserControl {
        
        public SocketCounterUserControl() {
            this.InitializeComponent();
        }
    }
}
