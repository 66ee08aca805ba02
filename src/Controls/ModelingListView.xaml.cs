/*
 * Hosts a list of modeling items whose view model comes from a child container. A double click
 * anywhere inside a list row is forwarded to that view model, and when the host is not running in
 * studio the surrounding border is flattened away.
 */
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
using Unity;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>
    /// ModelingListView.xaml implementation.
    /// </summary>
    public partial class ModelingListView : UserControl
    {
        /// <summary>
        /// Default ctor.
        /// </summary>
        public ModelingListView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="container">Dependency container.</param>
        public ModelingListView(IUnityContainer container)
            : this()
        {
            HostResources.ApplyResourceDictionary(container, this);
            IUnityContainer child = container.CreateChildContainer();
            this.DataContext = child.Resolve<ModelingListViewModel>();
            if (!container.Resolve<HostResources>().IsRunningInStudio)
            {
                // Margin and BorderThickness share one zero Thickness, which removes the border's
                // spacing and outline.
                this.StudioBorderElement.Margin = this.StudioBorderElement.BorderThickness = new Thickness(0);
            }
        }

        /// <summary>
        /// ListView mouse double click handler.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event args.</param>
        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DependencyObject item = e.OriginalSource as DependencyObject;
            // Walks up the visual tree from the clicked element and stops at the ListView itself
            // or at a null parent, so clicks on headers, scroll bars or empty space never meet a
            // ListViewItem and are ignored.
            while (item != null && item.GetType() != typeof(ListView))
            {
                if (item is ListViewItem)
                {
                    (this.DataContext as ModelingListViewModel)?.ItemDoubleClick();
                    break;
                }
                item = VisualTreeHelper.GetParent(item);
            }
        }
    }
}
