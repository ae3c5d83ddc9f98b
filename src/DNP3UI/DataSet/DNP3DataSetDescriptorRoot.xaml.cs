using System.Windows.Controls;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI.DataSet
{
    /// <summary>
    /// The overview of all DNP3 data set descriptors.
    /// </summary>
    public partial class DNP3DataSetDescriptorRoot : UserControl
    {
        public DNP3DataSetDescriptorRoot()
        {
            InitializeComponent();
        }
    }
}
