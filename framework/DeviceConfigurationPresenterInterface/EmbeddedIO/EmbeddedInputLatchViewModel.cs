namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EmbeddedIO
{
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// One row of the input latches: an input, whether it is latched, and the edge its event input reacts to.
    /// </summary>
    public class EmbeddedInputLatchViewModel : EmbeddedIORowViewModel
    {
        private static readonly IList<string> Edges = new List<string> { "Rising", "Falling" };

        private readonly EmbeddedIOObject.InputLatch latch;

        public EmbeddedInputLatchViewModel(EmbeddedIOViewModel owner, EmbeddedIOObject.InputLatch latch)
            : base(owner)
        {
            this.latch = latch;
        }

        public string Input
        {
            get { return "Input " + latch.Input; }
        }

        public bool Enabled
        {
            get { return latch.Enabled; }
            set { Edit(value, latch.Enabled, v => latch.Enabled = v); }
        }

        public IList<string> EdgeItems
        {
            get { return Edges; }
        }

        /// <summary>
        /// "Rising" or "Falling" (EmbeddedIOObject.InputLatch.RisingEdge).
        /// </summary>
        public string Edge
        {
            get { return Edges[latch.RisingEdge ? 0 : 1]; }
            set { Edit(Edges.Contains(value) ? value : Edge, Edge, v => latch.RisingEdge = v == Edges[0]); }
        }
    }
}
