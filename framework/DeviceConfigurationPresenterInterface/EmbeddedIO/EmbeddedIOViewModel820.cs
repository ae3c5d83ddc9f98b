/*
 * Builds the Micro820 embedded I/O page as three row lists, each refilled from the matching list
 * of the embedded I/O settings whenever the base reloads them. Every row gets this page as its
 * owner, so its edits check IsEditable and report through Changed.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EmbeddedIO
{
    using System.Collections.ObjectModel;
    using RA.CCW.Micro800Controller;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// The embedded I/O page of a Micro820: the input filters and the gain and offset of the analog inputs and
    /// outputs.
    /// </summary>
    public class EmbeddedIOViewModel820 : EmbeddedIOViewModel
    {
        public EmbeddedIOViewModel820(DeviceInfo deviceInfo, ConnectedController controller)
            : base(deviceInfo, controller)
        {
            // The collections are created once and only refilled by Fill, so a view bound to them
            // keeps the same instances across reloads; they stay empty until UpdateDataObjects
            // runs.
            InputFilters = new ObservableCollection<EmbeddedInputFilterViewModel>();
            AnalogInputs = new ObservableCollection<EmbeddedAnalogChannelViewModel>();
            AnalogOutputs = new ObservableCollection<EmbeddedAnalogChannelViewModel>();
        }

        public ObservableCollection<EmbeddedInputFilterViewModel> InputFilters { get; private set; }

        public ObservableCollection<EmbeddedAnalogChannelViewModel> AnalogInputs { get; private set; }

        public ObservableCollection<EmbeddedAnalogChannelViewModel> AnalogOutputs { get; private set; }

        protected override EmbeddedIOObject CreateConfig()
        {
            // Used only when the configuration has no embedded I/O settings, and the base then
            // adds it to the configuration.
            return new EmbeddedIOObject(12, 0, 4, 1);
        }

        protected override void LoadRows()
        {
            Fill(InputFilters, Config.InputFilters, f => new EmbeddedInputFilterViewModel(this, f));
            Fill(AnalogInputs, Config.AnalogInputs, c => new EmbeddedAnalogChannelViewModel(this, c));
            Fill(AnalogOutputs, Config.AnalogOutputs, c => new EmbeddedAnalogChannelViewModel(this, c));
        }
    }
}
