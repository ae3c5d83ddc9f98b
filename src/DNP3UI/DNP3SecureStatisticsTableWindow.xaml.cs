namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    /// <summary>
    /// The dialog of the DNP3 security statistics thresholds; OK writes the edited thresholds back.
    /// </summary>
    public partial class DNP3SecureStatisticsTableWindow : DNP3TableWindow
    {
        public DNP3SecureStatisticsTableWindow()
        {
            InitializeComponent();
        }
    }
}
