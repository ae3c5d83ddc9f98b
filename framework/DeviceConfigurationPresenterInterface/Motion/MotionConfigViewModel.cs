namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// Base of the view models of the pages of one PTO axis.
    /// </summary>
    public abstract class MotionConfigViewModel : CCWViewModelBase
    {
        /// <summary>
        /// The axis the page shows; null until SetAxis.
        /// </summary>
        protected CIPMotion.Axis Axis { get; private set; }

        /// <summary>
        /// Shows the axis on the page.
        /// </summary>
        public void SetAxis(CIPMotion.Axis axis)
        {
            Axis = axis;
            OnAxisSet();
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Drops what the page kept of the previous axis (for example a rejected value).
        /// </summary>
        protected virtual void OnAxisSet()
        {
        }

        /// <summary>
        /// Marks the motion configuration as changed after the page changed the axis.
        /// </summary>
        protected void NotifyAxisEdited()
        {
            CIPMotion cipMotion = DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion);
            DeviceInfo.Instance.EditedConfiguationChanged((object)cipMotion ?? Axis);
        }
    }
}
