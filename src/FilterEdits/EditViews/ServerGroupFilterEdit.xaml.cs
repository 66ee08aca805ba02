/*
 * Code-behind for the server group filter editor: it stores the supplied view model, uses it as
 * the binding DataContext, and routes FilterData reads and writes to that view model's Filter
 * property.
 */
using System.Windows.Controls;

namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.EditViews
{
    using DataModel.Filter;
    using ViewModel;

    /// <summary>
    ///     Interaction logic for ServerGroup.xaml
    /// </summary>
    public partial class ServerGroupFilterEdit : UserControl, IFilterEdit
    {
        public ServerGroupFilterEdit(ServerGroupFilterViewModel viewModel)
        {
            InitializeComponent();
            DataContext = ViewModel = viewModel;
        }

        public ServerGroupFilterViewModel ViewModel { get; set; }

        public IFilter FilterData
        {
            get { return ViewModel.Filter; }
            set { ViewModel.Filter = value; }
        }
    }
}
