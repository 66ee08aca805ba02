/*
 * WPF editor for an access-control filter: the constructor makes the given view model both the
 * public ViewModel and the DataContext, and FilterData passes the filter straight through to that
 * view model.
 */
using System.Windows.Controls;

namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.EditViews
{
    using DataModel.Filter;
    using ViewModel;

    /// <summary>
    ///     Interaction logic for AccessControl.xaml
    /// </summary>
    public partial class AccessControlFilterEdit : UserControl, IFilterEdit
    {
        public AccessControlFilterEdit(AccessControlFilterViewModel viewModel)
        {
            InitializeComponent();
            DataContext = ViewModel = viewModel;
        }

        public AccessControlFilterViewModel ViewModel { get; }

        public IFilter FilterData
        {
            get { return ViewModel.Filter; }
            set { ViewModel.Filter = value; }
        }
    }
}
