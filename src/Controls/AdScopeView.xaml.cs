/*
 * Builds the scope page. It applies the host's resource dictionary and sets a ScopeContext as data
 * context, resolved from a child container that holds its own refresh and save services. It then
 * fills the policies and templates tabs with views resolved from the parent container.
 */
using System.Windows;
using System.Windows.Controls;
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
using Obrotro.GroupPolicy.DataModel;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>Interaction logic for AdScopeView.xaml</summary>
    public partial class AdScopeView : UserControl
    {
        ///<summary>Default con constructor</summary>
        public AdScopeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container"></param>
        public AdScopeView(IUnityContainer container)
            : this()
        {
            Log.Tracer.TraceInformation("ADScopeView.xaml.cs-22");
            HostResources.ApplyResourceDictionary(container, this);

            IUnityContainer child = container.CreateChildContainer();
            // Each service is resolved once and registered as an instance, so later resolves from
            // this child, such as the ScopeContext below, get that one object.
            child.RegisterInstance<IPolicyDetailsRefresh>(child.Resolve<PolicyDetailsRefresh>());
            child.RegisterInstance<IScopeSave>(child.Resolve<ScopeSave>());

            DataContext = child.Resolve<ScopeContext>();

            ScopeView policyScopeView = container.Resolve<ScopeView>();
            policyScopeView.Margin = new Thickness(2);
            AdPoliciesTab.Content = policyScopeView;

            TemplatesView templatesView = container.Resolve<TemplatesView>();
            templatesView.Margin = new Thickness(2);
            AdTemplatesTab.Content = templatesView;
        }
    }
}
