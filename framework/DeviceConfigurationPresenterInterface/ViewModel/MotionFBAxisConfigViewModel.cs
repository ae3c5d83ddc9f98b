namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// Base of the view models of the pages of one feedback axis.
    /// </summary>
    public abstract class MotionFBAxisConfigViewModel : CCWViewModelBase
    {
        /// <summary>
        /// The axis the page shows; null until SetFBAxis.
        /// </summary>
        protected FBAxis FBAxis { get; private set; }

        /// <summary>
        /// Shows the axis on the page.
        /// </summary>
        public void SetFBAxis(FBAxis axis)
        {
            FBAxis = axis;
            OnFBAxisSet();
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Drops what the page kept of the previous axis (for example a rejected value).
        /// </summary>
        protected virtual void OnFBAxisSet()
        {
        }

        /// <summary>
        /// Marks the feedback motion configuration as changed after the page changed the axis.
        /// </summary>
        protected void NotifyFBAxisEdited()
        {
            CIPFBMotion cipFBMotion = DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion);
            DeviceInfo.Instance.EditedConfiguationChanged((object)cipFBMotion ?? FBAxis);
        }
    }
}
