/*
 * Top-level scope view that builds a child Unity container with one shared details-refresh service
 * and one shared scope-save service, and resolves its ScopeViewContext DataContext from it. When
 * not running in the studio, it adjusts border margins and thicknesses.
 */
using System.Windows;
using System.Windows.Controls;
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>
    /// Interaction logic for ScopeView.xaml
    /// </summary>
    public partial class ScopeView : UserControl
    {
        public ScopeView()
        {
            InitializeComponent();
        }

        public ScopeView(IUnityContainer container): this()
        {
            HostResources.ApplyResourceDictionary(container, this);

            var child = container.CreateChildContainer();
            // Each service is resolved once from the child and registered as its instance, so
            // every later resolve of the interface from this child gets that same object.
            child.RegisterInstance<IPolicyDetailsRefresh>(child.Resolve<PolicyDetailsRefresh>());
            child.RegisterInstance<IScopeSave>(child.Resolve<ScopeSave>());

            DataContext = child.Resolve<ScopeViewContext>();

            if (!container.Resolve<HostResources>().IsRunningInStudio)
            {
                MainBorderElement.Margin = new System.Windows.Thickness(-1);
                StudioBorderElement.Margin = new System.Windows.Thickness(0);
                PoliciesViewBorderElement.BorderThickness = new System.Windows.Thickness(1, 1, 1, 0);
                PoliciesDetailsViewBorderElement.BorderThickness = new System.Windows.Thickness(1, 0, 1, 1);
            }
        }
    }
}
