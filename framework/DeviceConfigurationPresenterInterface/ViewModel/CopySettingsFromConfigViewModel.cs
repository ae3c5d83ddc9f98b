namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    using System.Collections.Generic;
    using System.Linq;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The "copy settings from" dialog of a feedback axis: the other feedback axes it can take its settings from.
    /// </summary>
    public class CopySettingsFromConfigViewModel : CCWViewModelBase
    {
        public CopySettingsFromConfigViewModel(ushort logicalID)
        {
            LogicalID = logicalID;
            CIPFBMotion cipFBMotion = DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion);
            SourceAxes = cipFBMotion == null
                ? new List<string>()
                : cipFBMotion.Axes.Where(a => a.LogicalId != logicalID).Select(a => a.Name).ToList();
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
