/*
 * Carries the filter set, the definition and, when editing, the existing node into
 * FilterElementEditorViewModel through a child container; the two-argument constructor leaves
 * FilterNode null, which that editor treats as a new filter.
 */
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.DataModel.Filter;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class FilterElementEditorSetup
    {
        public FilterElementEditorSetup(
            FilterSet filterSet,
            FilterDefinition filterAttribute)
        {
            FilterSet = filterSet;
            FilterAttribute = filterAttribute;
        }

        public FilterElementEditorSetup(
            FilterSet filterSet,
            FilterDefinition filterAttribute,
            FilterNode filterNode):
            this(filterSet, filterAttribute)
        {
            FilterNode = filterNode;
        }

        public FilterSet FilterSet { get; private set; }

        public FilterDefinition FilterAttribute { get; private set; }

        public FilterNode FilterNode { get; private set; }
    }
}
