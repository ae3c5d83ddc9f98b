namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EmbeddedIO
{
    using System.Collections.ObjectModel;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;

    /// <summary>
    /// The embedded I/O page of a Micro830, Micro850 or Micro870: the input filters, and the input latches with
    /// the edge of their event input interrupt (one per event input).
    /// </summary>
    public class EmbeddedIOViewModel830 : EmbeddedIOViewModel
    {
        public EmbeddedIOViewModel830(DeviceInfo deviceInfo, ConnectedController controller)
            : base(deviceInfo, controller)
        {
            InputFilters = new ObservableCollection<EmbeddedInputFilterViewModel>();
            InputLatches = new ObservableCollection<EmbeddedInputLatchViewModel>();
        }

        public ObservableCollection<EmbeddedInputFilterViewModel> InputFilters { get; private set; }

        public ObservableCollection<EmbeddedInputLatchViewModel> InputLatches { get; private set; }

        protected override EmbeddedIOObject CreateConfig()
        {
            return new EmbeddedIOObject(14, SuperTDB.Instance.NumEII, 0, 0);
        }

        protected override void LoadRows()
        {
            Fill(InputFilters, Config.InputFilters, f => new EmbeddedInputFilterViewModel(this, f));
            Fill(InputLatches, Config.InputLatches, l => new EmbeddedInputLatchViewModel(this, l));
        }
    }
}
