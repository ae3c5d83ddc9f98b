namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion
{
    /// <summary>
    /// The axis status monitor: it watches the live state of one axis while it is visible.
    /// </summary>
    public class MotionPTOFBAxisStatusMonitorViewModel : MotionConfigViewModel
    {
        private bool isMonitoring;

        /// <summary>
        /// Whether the monitor is shown and so watches the axis.
        /// </summary>
        public bool IsMonitoring
        {
            get { return isMonitoring; }
            private set { SetProperty(ref isMonitoring, value); }
        }

        /// <summary>
        /// Starts watching the axis when the monitor is shown, and stops when it is hidden.
        /// </summary>
        public void OnVisibilityChanged(bool isVisible)
        {
            IsMonitoring = isVisible;
        }
    }
}
