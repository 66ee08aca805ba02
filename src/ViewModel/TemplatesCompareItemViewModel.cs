/*
 * One comparison row: a setting's name and category, a difference flag, and one value cell per
 * compared column.
 */
using System.Collections.Generic;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class TemplatesCompareItemViewModel
    {
        public string Name { get; set; }

        public string Category { get; set; }

        public bool IsDifferent { get; set; }

        public IList<TemplatesCompareItemValueCellViewModel> ValueCells { get; set; }
    }
}
