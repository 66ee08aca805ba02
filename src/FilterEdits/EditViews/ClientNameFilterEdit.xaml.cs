/*
 * Editor view for a client-name filter: one view model instance backs the bindings through
 * DataContext and is exposed as ViewModel, while FilterData delegates to its Filter property.
 */
namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.EditViews
{
    using System.Windows.Controls;
    using Obrotro.GroupPolicy.DataModel.Filter;
    using ViewModel;

    /// <summary>
    /// Interaction logic for ClientName.xaml
    /// </summary>
    public partial class ClientNameFilterEdit : UserControl, IFilterEdit
    {
        public ClientNameFilterEdit(ClientNameFilterViewModel viewModel)
        {
            InitializeComponent();
            DataContext = ViewModel = viewModel;
        }

        public ClientNameFilterViewModel ViewModel { get; }

        public IFilter FilterData
        {
            // Never null, because the view model builds an empty filter on first read.
            get { return ViewModel.Filter; }
            set { ViewModel.Filter = value; }
        }
    }
}
