/*
 * Wraps an AccessControlFilter for two-way binding. Filter supplies or replaces the wrapped
 * object, and the three editable properties write straight through to it, raising change notice
 * only when the value differs. Filter must be read or set first, since those properties
 * dereference the field directly. IsEnabled derives from ConnectionType, so a connection type
 * change also notifies IsEnabled.
 */
using System.Collections.Generic;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.Utilities;

namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.ViewModel
{
    public class AccessControlFilterViewModel : EventEmitter
    {
        private AccessControlFilter _filter;

        public AccessControlFilterViewModel()
        {
            // Pairs each offered connection type with its display text from the data model's
            // resources; only these two entries exist.
            ConnectionTypes = new Dictionary<AccessControlConnectionType, string>
            {
                {AccessControlConnectionType.AccessGatewayDirect, DataModel.Properties.Resources.AccessControlWithAG },
                {AccessControlConnectionType.NoGateway, DataModel.Properties.Resources.AccessControlWithoutAG},
            };
        }

        public IFilter Filter
        {
            get
            {
                // Lazily creates an empty filter on first read, so Filter never returns null and
                // later reads return the same instance.
                _filter = _filter ?? new AccessControlFilter(new PlainPropertyBag(), new AccessControlParameters());
                return _filter;
            }
            // Anything but an AccessControlFilter throws InvalidCastException here. Null is
            // accepted and leads to a fresh default on the next read.
            set { _filter = (AccessControlFilter) value; }
        }

        public string AccessCondition
        {
            get { return _filter.AccessCondition; }
            set
            {
                if (value != _filter.AccessCondition)
                {
                    _filter.AccessCondition = value;
                    OnPropertyChanged(nameof(AccessCondition));
                }
            }
        }

        public string AccessGatewayFarm
        {
            get { return _filter.AccessGatewayFarm; }
            set
            {
                if (value != _filter.AccessGatewayFarm)
                {
                    _filter.AccessGatewayFarm = value;
                    OnPropertyChanged(nameof(AccessGatewayFarm));
                }
            }
        }

        public AccessControlConnectionType ConnectionType
        {
            get { return _filter.ConnectionType; }
            set
            {
                if (value != _filter.ConnectionType)
                {
                    _filter.ConnectionType = value;
                    OnPropertyChanged(nameof(ConnectionType));
                    OnPropertyChanged(nameof(IsEnabled));
                }
            }
        }

        public bool IsEnabled => ConnectionType == AccessControlConnectionType.AccessGatewayDirect;

        public IDictionary<AccessControlConnectionType, string> ConnectionTypes { get; private set; }
    }
}
