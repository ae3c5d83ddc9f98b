namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages {

    public partial class DeviceNetDiagnoseControl : System.Windows.Controls.UserControl {

        /// <summary>
        /// All layout and named controls come from the XAML.
        /// </summary>
        public DeviceNetDiagnoseControl() {
            InitializeComponent();
        }
    }
}
