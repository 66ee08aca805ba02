/*
 * Hosts the client IP filter editor. The view model passed in serves as both ViewModel and
 * DataContext. FilterData reads and writes the view model's Filter, which must be a ClientIpFilter
 * when assigned.
 */
using System.Windows.Controls;
using Obrotro.GroupPolicy.DataModel.Filter;
using Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.ViewModel;

namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.EditViews
{
    /// <summary>
    /// Interaction logic for ClientIp.xaml
    /// </summary>
    public partial class ClientIpFilterEdit : UserControl, IFilterEdit
    {
        public ClientIpFilterEdit(ClientIpFilterViewModel viewModel)
        {
            InitializeComponent();
            DataContext = ViewModel = viewModel;
        }

        public ClientIpFilterViewModel ViewModel { get; }

        public IFilter FilterData
        {
            get { return ViewModel.Filter; }
            set { ViewModel.Filter = value; }
        }
    }
}
