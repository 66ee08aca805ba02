/*
 * Code-behind for the desktop group filter editor: it binds the supplied view model as DataContext
 * and exposes it, and FilterData simply forwards gets and sets to the view model's Filter.
 */
namespace Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.EditViews
{
    using System.Windows.Controls;
    using DataModel.Filter;
    using ViewModel;

    /// <summary>
    ///     Interaction logic for DesktopGroup.xaml
    /// </summary>
    public partial class DesktopGroupFilterEdit : UserControl, IFilterEdit
    {
        public DesktopGroupFilterEdit(DesktopGroupFilterViewModel viewModel)
        {
            InitializeComponent();
            DataContext = ViewModel = viewModel;
        }

        public DesktopGroupFilterViewModel ViewModel { get; }

        public IFilter FilterData
        {
            get { return ViewModel.Filter; }
            set { ViewModel.Filter = value; }
        }
    }
}
