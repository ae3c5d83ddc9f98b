using System.Windows.Controls;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    /// <summary>
    /// The DNP3 slave page: one section per part of the DNP3 slave settings; the creator gives each section its view model.
    /// </summary>
    public partial class DNP3SlaveControl : UserControl
    {
        public DNP3SlaveControl()
        {
            InitializeComponent();
        }
    }
}
