using System.Windows.Controls;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    /// <summary>
    /// The overview of all DNP3 data set prototypes.
    /// </summary>
    public partial class DNP3DataSetPrototypeRoot : UserControl
    {
        public DNP3DataSetPrototypeRoot()
        {
            InitializeComponent();
        }
    }
}
