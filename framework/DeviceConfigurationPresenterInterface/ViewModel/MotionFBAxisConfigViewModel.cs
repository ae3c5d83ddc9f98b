namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// Base of the view models of the pages of one feedback axis.
    /// </summary>
    public abstract class MotionFBAxisConfigViewModel : AxisConfigViewModelBase
    {
        /// <summary>
        /// The logical id of the PTO axis this axis is paired with; 0 when it is not paired.
        /// </summary>
        public ushort PairedAxisLogicalID
        {
            get { return FBAxis == null ? (ushort)0 : FBAxis.PairedAxisLogicalID; }
            set
            {
                bool taken = value != 0 && MotionConfigPresenter.GetPairedFBAxisId(value) != 0 && MotionConfigPresenter.GetPairedFBAxisId(value) != FBAxis.LogicalId;
                if (Write(value, PairedAxisLogicalID, taken ? "The PTO axis is paired with another feedback axis." : null, v => FBAxis.PairedAxisLogicalID = v) && value != 0)
                {
                    MotionConfigPresenter.CopySharedSettings(MotionConfigPresenter.Instance.GetAxis(value), FBAxis);
                    OnPropertyChanged(string.Empty);
                }
            }
        }

        /// <summary>
        /// The axis the page shows; null until SetFBAxis.
        /// </summary>
        protected FBAxis FBAxis { get; private set; }

        protected override MotionAxisBase AxisData
        {
            get { return FBAxis; }
        }

        /// <summary>
        /// Shows the axis on the page.
        /// </summary>
        public void SetFBAxis(FBAxis axis)
        {
            FBAxis = axis;
            ClearRejected();
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Marks the feedback motion configuration as changed after the page changed the axis.
        /// </summary>
        protected override void NotifyEdited()
        {
            CIPFBMotion cipFBMotion = DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion);
            DeviceInfo.Instance.EditedConfiguationChanged((object)cipFBMotion ?? FBAxis);
        }

        /// <summary>
        /// Gives the paired PTO axis the shared setting too.
        /// </summary>
        protected override void OnSharedSettingChanged()
        {
            CIPMotion.Axis paired = MotionConfigPresenter.Instance.GetAxis(FBAxis.PairedAxisLogicalID);
            if (paired != null)
            {
                MotionConfigPresenter.CopySharedSettings(FBAxis, paired);
                DeviceInfo.Instance.EditedConfiguationChanged((object)DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion) ?? paired);
            }
        }
    }
}
