/*
 * A WPF user control that holds a branch repeater filter and exposes it as an IFilter through
 * FilterData, creating one on first read if none was set.
 */
using System.Windows;
using System.Windows.Controls;

using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.Utilities;

namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.EditViews
{
    /// <summary>
    /// Interaction logic for BranchRepeater.xaml
    /// </summary>
    public partial class BranchRepeater : UserControl, IFilterEdit
    {
        private BranchRepeaterFilter _filter;

        public BranchRepeater()
        {
            InitializeComponent();
        }

        public DataModel.Filter.IFilter FilterData
        {
            get
            {
                // Lazy creation means the getter never returns null, even after null was assigned.
                _filter = _filter ?? new BranchRepeaterFilter(new PlainPropertyBag());
                return _filter;
            }
            set
            {
                if (!ReferenceEquals(_filter, value))
                {
                    // A value of any other filter type throws InvalidCastException here.
                    _filter = (BranchRepeaterFilter)value;
                }
            }
        }
    }
}
