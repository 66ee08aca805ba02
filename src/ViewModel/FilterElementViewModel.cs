/*
 * Wraps one FilterNode, copying its definition's localized name into FilterType once at
 * construction; a null node throws here.
 */
using Obrotro.GroupPolicy.DataModel.Filter;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class FilterElementViewModel
    {
        public FilterElementViewModel(FilterNode filterNode)
        {
            FilterNode = filterNode;
            FilterType = filterNode.Definition.LocalizedName;
        }

        public FilterNode FilterNode { get; private set; }

        public string FilterType { get; private set; }
    }
}
