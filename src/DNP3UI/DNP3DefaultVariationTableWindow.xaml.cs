namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    /// <summary>
    /// The dialog of the DNP3 default variations; OK writes the edited variations back.
    /// </summary>
    public partial class DNP3DefaultVariationTableWindow : DNP3TableWindow
    {
        public DNP3DefaultVariationTableWindow()
        {
            InitializeComponent();
        }
    }
}
