using System.Windows.Controls;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    /// <summary>
    /// The editor of one DNP3 data set prototype: its name and its elements.
    /// </summary>
    public partial class DNP3DataSetPrototypeEditor : UserControl
    {
        public DNP3DataSetPrototypeEditor()
        {
            InitializeComponent();
        }
    }
}
