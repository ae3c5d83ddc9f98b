namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EmbeddedIO
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// One row of the analog channels: a channel and its gain and offset.
    /// </summary>
    public class EmbeddedAnalogChannelViewModel : CCWViewModelBase
    {
        private readonly EmbeddedIOViewModel owner;
        private readonly EmbeddedIOObject.AnalogChannel channel;

        public EmbeddedAnalogChannelViewModel(EmbeddedIOViewModel owner, EmbeddedIOObject.AnalogChannel channel)
        {
            this.owner = owner;
            this.channel = channel;
        }

        public string Channel
        {
            get { return "Channel " + channel.Channel; }
        }

        public double Gain
        {
            get
            {
                return channel.Gain;
            }

            set
            {
                if (owner.IsEditable && value != channel.Gain)
                {
                    channel.Gain = value;
                    owner.Changed();
                    OnPropertyChanged();
                }
            }
        }

        public double Offset
        {
            get
            {
                return channel.Offset;
            }

            set
            {
                if (owner.IsEditable && value != channel.Offset)
                {
                    channel.Offset = value;
                    owner.Changed();
                    OnPropertyChanged();
                }
            }
        }
    }
}
