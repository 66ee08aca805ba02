namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
	using System.Windows.Controls;
	using Obrotro.GroupPolicy.DataModel;
	using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
	using Unity;

	/// <summary>
	/// The templates tab: hosts the TemplatesViewModel, whose DataTemplate shows the list or the compare view.
	/// </summary>
	public partial class TemplatesView : UserControl
	{
		public TemplatesView()
		{
			InitializeComponent();
		}

		public TemplatesView(IUnityContainer container) : this()
		{
			Log.Tracer.TraceInformation("TemplatesView.xaml.cs-ctor");
			HostResources.ApplyResourceDictionary(container, this);

			// Like ScopeView: the services the view models resolve are registered here, since the ones
			// AdScopeView registers sit in a child this view never sees.
			var child = container.CreateChildContainer();
			child.RegisterInstance<IPolicyDetailsRefresh>(child.Resolve<PolicyDetailsRefresh>());
			child.RegisterInstance<IScopeSave>(new ScopeSave(child, child.Resolve<Scope>()));

			TemplatesContent.Content = child.Resolve<TemplatesViewModel>();
		}
	}
}
