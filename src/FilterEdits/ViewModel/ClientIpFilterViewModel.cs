/*
 * Exposes a ClientIpFilter's FilterValue as Range for binding. Filter creates an empty filter on
 * first read, and Range needs that filter to exist, raising change notice only when the new value
 * differs.
 */
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.Utilities;

namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.ViewModel
{
    public class ClientIpFilterViewModel : EventEmitter
    {
        private ClientIpFilter _filter;

        public IFilter Filter
        {
            get
            {
                _filter = _filter ?? new ClientIpFilter(new PlainPropertyBag(), new OptionalStringParameters());
                return _filter;
            }
            // The cast throws if the assigned filter is not a ClientIpFilter.
            set { _filter = (ClientIpFilter) value; }
        }

        public string Range
        {
            get { return _filter.FilterValue; }
            set
            {
                if (value != _filter.FilterValue)
                {
                    _filter.FilterValue = value;
                    OnPropertyChanged(nameof(Range));
                }
            }
        }
    }
}
