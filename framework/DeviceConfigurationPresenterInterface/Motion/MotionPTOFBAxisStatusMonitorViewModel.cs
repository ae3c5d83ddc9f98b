namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.Motion
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The axis status monitor: the live state of one PTO or feedback axis, read from the controller twice a second
    /// while the monitor is visible.
    /// </summary>
    public class MotionPTOFBAxisStatusMonitorViewModel : MotionConfigViewModel
    {
        private const int RefreshMilliseconds = 500;

        private string selectedAxisName;
        private Timer timer;

        /// <summary>
        /// The names of the configured PTO and feedback axes.
        /// </summary>
        public IList<string> AxisNames
        {
            get { return Axes.Select(a => a.Name).ToList(); }
        }

        /// <summary>
        /// The axis watched; choosing another reads its status at once.
        /// </summary>
        public string SelectedAxisName
        {
            get { return selectedAxisName; }
            set
            {
                SetProperty(ref selectedAxisName, value);
                OnPropertyChanged(nameof(PositionUnit));
                Refresh();
            }
        }

        /// <summary>
        /// The status last read; null while the controller is offline or does not report the axis.
        /// </summary>
        public AxisStatus Status { get; private set; }

        /// <summary>
        /// Starts watching the axis when the monitor is shown, and stops when it is hidden.
        /// </summary>
        public void OnVisibilityChanged(bool isVisible)
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }

            if (isVisible)
            {
                Refresh();
                timer = new Timer(state => Refresh(), null, RefreshMilliseconds, RefreshMilliseconds);
            }
        }

        /// <summary>
        /// Reads the status of the watched axis from the controller.
        /// </summary>
        public void Refresh()
        {
            AxisStatus status = null;
            if (ConnectedController.Instance.IsOnline && selectedAxisName != null)
            {
                ConnectedController.Instance.AxisStatuses.TryGetValue(selectedAxisName, out status);
            }

            Status = status;
            OnPropertyChanged(nameof(Status));
        }

        public override void CleanUp()
        {
            OnVisibilityChanged(false);
        }

        /// <summary>
        /// The watched axis, whose position unit the monitor shows.
        /// </summary>
        protected override MotionAxisBase AxisData
        {
            get { return Axes.FirstOrDefault(a => a.Name == selectedAxisName); }
        }

        private IEnumerable<MotionAxisBase> Axes
        {
            get
            {
                CIPMotion cipMotion = DeviceInfo.Instance.FindObject<CIPMotion>(SuperTDBConstants.GUID_CIPMotion);
                CIPFBMotion cipFBMotion = DeviceInfo.Instance.FindObject<CIPFBMotion>(SuperTDBConstants.GUID_CIPFBMotion);
                return (cipMotion == null ? new MotionAxisBase[0] : cipMotion.ConfiguredAxis.Cast<MotionAxisBase>())
                    .Concat(cipFBMotion == null ? new MotionAxisBase[0] : cipFBMotion.Axes.Cast<MotionAxisBase>());
            }
        }

        protected override void OnAxisSet()
        {
            selectedAxisName = Axis == null ? null : Axis.Name;
            Refresh();
        }
    }
}
