namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.RTC
{
    using System;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The real-time clock page and its Set Date/Time dialog: the clock of the connected controller, the date the
    /// user picks for it, the computer's clock shown beside it, and the clock settings of the project.
    /// </summary>
    public class RealTimeClockViewModel : ConfigObjectViewModelBase<RTCConfigObject>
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
        /// The state of the clock battery of the connected controller; "Not Available" offline.
        /// </summary>
        public string BatteryStatus
        {
            get
            {
                if (!ConnectedController.Instance.IsOnline)
                {
                    return "Not Available";
                }

                return ConnectedController.Instance.IsBatteryLow ? "Low" : "OK";
            }
        }

        /// <summary>
        /// Whether the project lets the clock be set while the controller is in run mode.
        /// </summary>
        public bool AllowClockChangeInRunMode
        {
            get { return Config != null && Config.AllowClockChangeInRunMode; }
            set
            {
                if (value != AllowClockChangeInRunMode)
                {
                    Change(c => c.AllowClockChangeInRunMode = value);
                }
            }
        }

        public bool FreeRunningClock
        {
            get { return Config != null && Config.FreeRunningClock; }
            set
            {
                if (value != FreeRunningClock)
                {
                    Change(c => c.FreeRunningClock = value);
                }
            }
        }

        /// <summary>
        /// The time of day picked for the controller clock.
        /// </summary>
        public int Hours { get; set; }

        public int Minutes { get; set; }

        public int Seconds { get; set; }

        /// <summary>
        /// Reads the controller clock again, shows the computer's clock, and puts the controller time in the spinners.
        /// </summary>
        public void SetDefaultTime()
        {
            ControllerDateTime = ConnectedController.Instance.ClockDateTime;
            CurrentDate = DateTime.Now.ToString("D");
            CurrentTime = DateTime.Now.ToString("HH:mm:ss");
            Hours = ControllerDateTime.Hour;
            Minutes = ControllerDateTime.Minute;
            Seconds = ControllerDateTime.Second;
            OnPropertyChanged(nameof(Hours));
            OnPropertyChanged(nameof(Minutes));
            OnPropertyChanged(nameof(Seconds));
        }

        /// <summary>
        /// Sets the controller clock to the computer's time, or to the picked date and time. A date outside
        /// MinDate..MaxDate, no picked date, a time out of range, or a controller in run mode that the project does
        /// not allow to be set is refused and leaves the clock as it is.
        /// </summary>
        /// <returns>true when the clock was set</returns>
        public bool SetControllerClock()
        {
            if (ConnectedController.Instance.IsRunMode && !AllowClockChangeInRunMode)
            {
                return false;
            }

            DateTime value = DateTime.Now;
            if (!UseComputersCurrentTime)
            {
                if (SelectedDate == null || Hours < 0 || Hours > 23 || Minutes < 0 || Minutes > 59 || Seconds < 0 || Seconds > 59)
                {
                    return false;
                }

                value = SelectedDate.Value.Date + new TimeSpan(Hours, Minutes, Seconds);
            }

            if (value < MinDate || value >= MaxDate.AddDays(1))
            {
                return false;
            }

            ConnectedController.Instance.ClockDateTime = value;
            UpdateDataObjects();
            return true;
        }

        public override void UpdateDataObjects()
        {
            ControllerDateTime = ConnectedController.Instance.ClockDateTime;
            base.UpdateDataObjects();
        }
    }
}
