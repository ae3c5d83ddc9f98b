namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Collections.Generic;
    using RA.CCW.Micro800Controller;

    /// <summary>
    /// Base of the view models of the counter panels of the network diagnose page: the counters of one channel of
    /// the connected controller, by name.
    /// </summary>
    public abstract class NetworkDiagnosePortViewModelBase : CCWViewModelBase
    {
        private IDictionary<string, uint> counters = new Dictionary<string, uint>();

        protected NetworkDiagnosePortViewModelBase(ushort channel)
        {
            Channel = channel;
        }

        /// <summary>
        /// The communication channel id whose counters are shown.
        /// </summary>
        public ushort Channel { get; private set; }

        /// <summary>
        /// A copy of the counters as last read (bind as Counters[name]).
        /// </summary>
        public IDictionary<string, uint> Counters
        {
            get { return counters; }
            private set { SetProperty(ref counters, value); }
        }

        /// <summary>
        /// One counter as last read (bind as [name]); 0 for a counter the controller has not reported.
        /// </summary>
        public uint this[string name]
        {
            get
            {
                uint value;
                return counters.TryGetValue(name, out value) ? value : 0;
            }
        }

        /// <summary>
        /// Reads the counters again from the controller.
        /// </summary>
        public virtual void Refresh()
        {
            Counters = new Dictionary<string, uint>(ConnectedController.Instance.GetCounters(Channel));
            OnPropertyChanged("Item[]");
        }

        /// <summary>
        /// Sets the counters of the channel on the controller to zero.
        /// </summary>
        public void ResetCounters()
        {
            ConnectedController.Instance.ResetCounters(Channel);
            Refresh();
        }
    }
}
