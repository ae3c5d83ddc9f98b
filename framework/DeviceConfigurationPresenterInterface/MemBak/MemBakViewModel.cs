namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.MemBak
{
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.RTC;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.SDCard;

    /// <summary>
    /// The memory backup plug-in page: a real-time clock part and a memory card part, each the view model of
    /// its own page.
    /// </summary>
    public class MemBakViewModel : CCWViewModelBase
    {
        private RealTimeClockViewModel rtcViewModel;

        public RealTimeClockViewModel RTCViewModel
        {
            get { return rtcViewModel; }
        }

        public SDCardViewModel MemoryCardViewModel { get; private set; }

        public void SetRTCViewModel(RealTimeClockViewModel viewModel)
        {
            rtcViewModel = viewModel;
            OnPropertyChanged(nameof(RTCViewModel));
        }

        public RealTimeClockViewModel GetRTCViewModel()
        {
            return rtcViewModel;
        }

        public void SetMemoryCardViewModel(SDCardViewModel viewModel)
        {
            MemoryCardViewModel = viewModel;
            OnPropertyChanged(nameof(MemoryCardViewModel));
        }

        /// <summary>
        /// Reads both parts again from the configuration.
        /// </summary>
        public override void UpdateDataObjects()
        {
            if (rtcViewModel != null)
            {
                rtcViewModel.UpdateDataObjects();
            }

            if (MemoryCardViewModel != null)
            {
                MemoryCardViewModel.UpdateDataObjects();
            }
        }
    }
}
