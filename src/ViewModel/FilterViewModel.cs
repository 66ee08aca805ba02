/*
 * Groups a filter definition with its filter nodes and records which nodes are enabled and whether
 * any exist. The parameterless constructor leaves every property at its default.
 */
using System.Collections.Generic;
using System.Linq;
using Obrotro.GroupPolicy.DataModel.Filter;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class FilterViewModel
    {
        public FilterViewModel()
        {
        }

        public FilterViewModel(FilterDefinition filterAttribute, IEnumerable<FilterNode> filterNodes)
        {
            // The input is materialized once so later queries do not re-run the source.
            // EnabledFilterNodes stays lazy, so it reflects each node's current Enabled flag
            // whenever it is enumerated.
            filterNodes = filterNodes.ToList();
            FilterAttribute = filterAttribute;
            FilterNodes = filterNodes;
            EnabledFilterNodes = filterNodes.Where(f => f.Filter.Enabled);
            Configured = filterNodes.Any();
        }

        public FilterDefinition FilterAttribute { get; private set; }
        public IEnumerable<FilterNode> FilterNodes { get; private set; }
        public IEnumerable<FilterNode> EnabledFilterNodes { get; private set; }
        public bool Configured { get; private set; }
    }
}
