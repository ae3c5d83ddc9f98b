using System.Windows.Controls;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI.DataSet
{
    /// <summary>
    /// The editor of one DNP3 data set descriptor: its name and its elements.
    /// </summary>
    public partial class DNP3DataSetDescriptorControl : UserControl
    {
        public DNP3DataSetDescriptorControl()
        {
            InitializeComponent();
        }
    }
}
