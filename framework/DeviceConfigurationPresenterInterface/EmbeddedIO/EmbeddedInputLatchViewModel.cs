namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EmbeddedIO
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// One row of the input latches: an input, whether it is latched, and the edge its event input reacts to.
    /// </summary>
    public class EmbeddedInputLatchViewModel : CCWViewModelBase
    {
        private readonly EmbeddedIOViewModel owner;
        private readonly EmbeddedIOObject.InputLatch latch;

        public EmbeddedInputLatchViewModel(EmbeddedIOViewModel owner, EmbeddedIOObject.InputLatch latch)
        {
            this.owner = owner;
            this.latch = latch;
        }

        public string Input
        {
            get { return "Input " + latch.Input; }
        }

        public bool Enabled
        {
            get
            {
                return latch.Enabled;
            }

            set
            {
                if (owner.IsEditable && value != latch.Enabled)
                {
                    latch.Enabled = value;
                    owner.Changed();
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// True: the rising edge; false: the falling edge.
        /// </summary>
        public bool RisingEdge
        {
            get
            {
                return latch.RisingEdge;
            }

            set
            {
                if (owner.IsEditable && value != latch.RisingEdge)
                {
                    latch.RisingEdge = value;
                    owner.Changed();
                    OnPropertyChanged();
                }
            }
        }
    }
}
