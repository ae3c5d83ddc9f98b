namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    using System.Linq;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The "copy settings from" dialog of a PTO axis: the other PTO axes it can take its settings from.
    /// </summary>
    public class PTOCopySettingsFromConfigViewModel : CopySettingsFromViewModelBase
    {
        public PTOCopySettingsFromConfigViewModel(ushort logicalID)
            : this(logicalID, DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion))
        {
        }

        private PTOCopySettingsFromConfigViewModel(ushort logicalID, CIPMotion cipMotion)
            : base(logicalID, cipMotion == null ? Enumerable.Empty<MotionAxisBase>() : cipMotion.ConfiguredAxis, cipMotion)
        {
        }

        protected override void AfterCopy()
        {
            MotionConfigPresenter.Instance.UpdateFBAxisPairingInfo(LogicalID);
        }
    }
}
