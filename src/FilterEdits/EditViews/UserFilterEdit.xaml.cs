/*
 * User filter editor view: its constructor makes the passed view model the DataContext for the
 * markup's bindings and the ViewModel property, and FilterData delegates to the view model's
 * Filter.
 */
namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.EditViews
{
    using System.Windows.Controls;
    using Obrotro.GroupPolicy.DataModel.Filter;
    using ViewModel;

    /// <summary>
    /// Interaction logic for User.xaml
    /// </summary>
    public partial class UserFilterEdit : UserControl, IFilterEdit
    {
        public UserFilterEdit(UserFilterViewModel viewModel)
        {
            InitializeComponent();
            DataContext = ViewModel = viewModel;
        }

        public UserFilterViewModel ViewModel { get; }

        public IFilter FilterData
        {
            get { return ViewModel.Filter; }
            set { ViewModel.Filter = value; }
        }
    }
}
