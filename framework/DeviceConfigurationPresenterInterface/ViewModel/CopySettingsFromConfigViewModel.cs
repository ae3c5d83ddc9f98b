namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    using System.Linq;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The "copy settings from" dialog of a feedback axis: the other feedback axes it can take its settings from.
    /// </summary>
    public class CopySettingsFromConfigViewModel : CopySettingsFromViewModelBase
    {
        public CopySettingsFromConfigViewModel(ushort logicalID)
            : this(logicalID, DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion))
        {
        }

        private CopySettingsFromConfigViewModel(ushort logicalID, CIPFBMotion cipFBMotion)
            : base(logicalID, cipFBMotion == null ? Enumerable.Empty<MotionAxisBase>() : cipFBMotion.Axes, cipFBMotion)
        {
        }

        /// <summary>
        /// A paired axis keeps the shared settings of its PTO axis, which owns them.
        /// </summary>
        protected override void AfterCopy()
        {
            CIPMotion.Axis paired = MotionConfigPresenter.Instance.GetAxis(((FBAxis)Target).PairedAxisLogicalID);
            if (paired != null)
            {
                MotionConfigPresenter.CopySharedSettings(paired, Target);
            }
        }
    }
}
