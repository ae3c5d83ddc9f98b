/*
 * Shows one analog channel as a row and passes gain and offset edits through the row base's Edit.
 * They take effect only while the page is editable and the value actually changes.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EmbeddedIO
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// One row of the analog channels: a channel and its gain and offset.
    /// </summary>
    public class EmbeddedAnalogChannelViewModel : EmbeddedIORowViewModel
    {
        private readonly EmbeddedIOObject.AnalogChannel channel;

        public EmbeddedAnalogChannelViewModel(EmbeddedIOViewModel owner, EmbeddedIOObject.AnalogChannel channel)
            : base(owner)
        {
            this.channel = channel;
        }

        public string Channel
        {
            // For channel number 2 this gives "Channel 2".
            get { return "Channel " + channel.Channel; }
        }

        public double Gain
        {
            get { return channel.Gain; }
            // Edit fills in the property name "Gain", so this row's change event names the right
            // property.
            set { Edit(value, channel.Gain, v => channel.Gain = v); }
        }

        public double Offset
        {
            get { return channel.Offset; }
            set { Edit(value, channel.Offset, v => channel.Offset = v); }
        }
    }
}
