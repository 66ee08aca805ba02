/*
 * Binds a ClientNameFilter's FilterValue as ClientName. Reading Filter creates an empty filter if
 * none is set, and ClientName writes through to it, notifying listeners only when the value
 * actually changes.
 */
namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.ViewModel
{
    using DataModel.Filter;
    using Utilities;

    public class ClientNameFilterViewModel : EventEmitter
    {
        private ClientNameFilter _filter;

        public IFilter Filter
        {
            get
            {
                _filter = _filter ??
                          new ClientNameFilter(new PlainPropertyBag(), new OptionalStringParameters());
                return _filter;
            }
            // Setting a filter of another type throws InvalidCastException; setting null makes the
            // next read create a fresh one.
            set { _filter = (ClientNameFilter) value; }
        }

        public string ClientName
        {
            get { return _filter.FilterValue; }
            set
            {
                if (value != _filter.FilterValue)
                {
                    _filter.FilterValue = value;
                    OnPropertyChanged(nameof(ClientName));
                }
            }
        }
    }
}
