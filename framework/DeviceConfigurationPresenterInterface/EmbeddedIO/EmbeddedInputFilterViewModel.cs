/*
 * Shows one input filter as a row, whose filter time can change only to an entry of the shared
 * FilterTimeItems list.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EmbeddedIO
{
    using System.Collections.Generic;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

    /// <summary>
    /// One row of the input filters: a pair of inputs and its filter time (one of FilterTimeItems).
    /// </summary>
    public class EmbeddedInputFilterViewModel : EmbeddedIORowViewModel
    {
        private readonly EmbeddedIOObject.InputFilter filter;

        public EmbeddedInputFilterViewModel(EmbeddedIOViewModel owner, EmbeddedIOObject.InputFilter filter)
            : base(owner)
        {
            this.filter = filter;
        }

        public string Inputs
        {
            get { return filter.Inputs; }
        }

        public IList<string> FilterTimeItems
        {
            get { return EmbeddedIOViewModel.FilterTimeItems; }
        }

        public string FilterTime
        {
            get { return filter.FilterTime; }
            // Text outside the list is replaced by the current time, so Edit sees no change and
            // writes nothing; for example "DC 3 ms" leaves the time as it was.
            set { Edit(FilterTimeItems.Contains(value) ? value : filter.FilterTime, filter.FilterTime, v => filter.FilterTime = v); }
        }
    }
}
