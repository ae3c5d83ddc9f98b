namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    using System.Collections.Generic;
    using System.Linq;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The "copy settings from" dialog of a PTO axis: the other PTO axes it can take its settings from.
    /// </summary>
    public class PTOCopySettingsFromConfigViewModel : CCWViewModelBase
    {
        public PTOCopySettingsFromConfigViewModel(ushort logicalID)
        {
            LogicalID = logicalID;
            CIPMotion cipMotion = DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion);
            SourceAxes = cipMotion == null
                ? new List<string>()
                : cipMotion.ConfiguredAxis.Where(a => a.LogicalId != logicalID).Select(a => a.Name).ToList();
        }

        /// <summary>
        /// The logical id of the axis that receives the settings.
        /// </summary>
        public ushort LogicalID { get; private set; }

        /// <summary>
        /// The names of the axes the settings can be copied from.
        /// </summary>
        public IList<string> SourceAxes { get; private set; }
    }
}
