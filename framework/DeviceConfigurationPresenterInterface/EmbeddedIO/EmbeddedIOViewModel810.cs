namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EmbeddedIO
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The embedded I/O page of a Micro810: its digital inputs (fixed in hardware, shown only) and the gain and
    /// offset of its analog inputs.
    /// </summary>
    public class EmbeddedIOViewModel810 : EmbeddedIOViewModel
    {
        public EmbeddedIOViewModel810(DeviceInfo deviceInfo, ConnectedController controller)
            : base(deviceInfo, controller)
        {
            DigitalInputs = new ObservableCollection<string>();
            AnalogInputs = new ObservableCollection<EmbeddedAnalogChannelViewModel>();
        }

        /// <summary>
        /// The names of the digital inputs.
        /// </summary>
        public ObservableCollection<string> DigitalInputs { get; private set; }

        public ObservableCollection<EmbeddedAnalogChannelViewModel> AnalogInputs { get; private set; }

        protected override EmbeddedIOObject CreateConfig()
        {
            return new EmbeddedIOObject(8, 0, 4, 0);
        }

        protected override void LoadRows()
        {
            Fill(DigitalInputs, Enumerable.Range(0, Config.DigitalInputCount), i => "Input " + i);
            Fill(AnalogInputs, Config.AnalogInputs, c => new EmbeddedAnalogChannelViewModel(this, c));
        }
    }
}
