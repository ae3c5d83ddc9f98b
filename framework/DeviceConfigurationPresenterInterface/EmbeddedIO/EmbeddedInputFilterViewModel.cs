namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EmbeddedIO
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// One row of the input filters: a pair of inputs and its filter time.
    /// </summary>
    public class EmbeddedInputFilterViewModel : CCWViewModelBase
    {
        private readonly EmbeddedIOViewModel owner;
        private readonly EmbeddedIOObject.InputFilter filter;

        public EmbeddedInputFilterViewModel(EmbeddedIOViewModel owner, EmbeddedIOObject.InputFilter filter)
        {
            this.owner = owner;
            this.filter = filter;
        }

        public string Inputs
        {
            get { return filter.Inputs; }
        }

        public System.Collections.Generic.IList<string> FilterTimeItems
        {
            get { return EmbeddedIOViewModel.FilterTimeItems; }
        }

        public string FilterTime
        {
            get
            {
                return filter.FilterTime;
            }

            set
            {
                if (owner.IsEditable && value != filter.FilterTime && FilterTimeItems.Contains(value))
                {
                    filter.FilterTime = value;
                    owner.Changed();
                    OnPropertyChanged();
                }
            }
        }
    }
}
