namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.RTC
{
    using System;
    using RA.CCW.Micro800Controller;

    /// <summary>
    /// The real-time clock page and its Set Date/Time dialog: the clock of the connected controller, the date the
    /// user picks for it, and the computer's clock shown beside it.
    /// </summary>
    public class RealTimeClockViewModel : CCWViewModelBase
    {
        private bool useComputersCurrentTime;
        private DateTime? selectedDate;
        private DateTime controllerDateTime;
        private string currentDate;
        private string currentTime;

        public RealTimeClockViewModel()
        {
            MinDate = new DateTime(2000, 1, 1);
            MaxDate = new DateTime(2098, 12, 31);
        }

        /// <summary>
        /// Whether the controller clock is set to the computer's clock instead of the picked date and time.
        /// </summary>
        public bool UseComputersCurrentTime
        {
            get { return useComputersCurrentTime; }
            set { SetProperty(ref useComputersCurrentTime, value); }
        }

        /// <summary>
        /// The date picked for the controller clock.
        /// </summary>
        public DateTime? SelectedDate
        {
            get { return selectedDate; }
            set { SetProperty(ref selectedDate, value); }
        }

        /// <summary>
        /// The controller clock as last read.
        /// </summary>
        public DateTime ControllerDateTime
        {
            get { return controllerDateTime; }
            private set { SetProperty(ref controllerDateTime, value); }
        }

        /// <summary>
        /// The first date the controller clock accepts.
        /// </summary>
        public DateTime MinDate { get; private set; }

        /// <summary>
        /// The last date the controller clock accepts.
        /// </summary>
        public DateTime MaxDate { get; private set; }

        /// <summary>
        /// The computer's date, as text.
        /// </summary>
        public string CurrentDate
        {
            get { return currentDate; }
            set { SetProperty(ref currentDate, value); }
        }

        /// <summary>
        /// The computer's time, as text.
        /// </summary>
        public string CurrentTime
        {
            get { return currentTime; }
            set { SetProperty(ref currentTime, value); }
        }

        /// <summary>
        /// Reads the controller clock again and shows the computer's clock.
        /// </summary>
        public void SetDefaultTime()
        {
            ControllerDateTime = ConnectedController.Instance.ClockDateTime;
            CurrentDate = DateTime.Now.ToString("D");
            CurrentTime = DateTime.Now.ToString("HH:mm:ss");
        }

        public override void UpdateDataObjects()
        {
            ControllerDateTime = ConnectedController.Instance.ClockDateTime;
            OnPropertyChanged(string.Empty);
        }
    }
}
