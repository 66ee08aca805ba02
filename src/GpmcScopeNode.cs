namespace Obrotro.GroupPolicy.GpmcSnapin
{
	using System;
	using System.Collections.ObjectModel;
	using Obrotro.Console.CommonControls.DialogHost;
	using Obrotro.GroupPolicy.GpmcSnapin.Controls;
	using Obrotro.GroupPolicy.GpmcSnapin.Properties;
	using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
	using Microsoft.ManagementConsole;
	using Unity;

	/// <summary>
	/// The Obrotro modeling node under the management console's Group Policy Modeling node: its action
	/// runs the modeling wizard, each accepted run becomes a result node below it, and its form view lists
	/// them.
	/// </summary>
	public class GpmcScopeNode : ScopeNode
	{
		public GpmcScopeNode(IUnityContainer container) : base(true)
		{
			Log.Tracer.TraceInformation("GpmcScopeNode.cs-20");
			Container = container;
			DisplayName = Resources.GpmcScopeNode_DisplayName;
			// The form view host builds GpmcModelingView from this container; the view takes this node.
			Container.RegisterInstance(this);
			Container.RegisterInstance<Type>(Constants.HostedUserControlType, instance: typeof(GpmcModelingView));
			ViewDescriptions = new ViewDescriptionCollection
			{
				new FormViewDescription
				{
					DisplayName = Resources.GpmcScopeNode_DisplayName,
					ControlType = typeof(MmcFormViewHostControl),
					ViewType = typeof(FormView),
					Tag = Container
				}
			};
			ActionsPaneItems.Add(new SyncAction(Resources.GpmcScopeNode_ModelingWizardActionDisplayName, Resources.GpmcScopeNode_ModelingWizardActionDescription));
		}

		/// <summary>The result nodes, in the order they were added, as the form view lists them.</summary>
		public ObservableCollection<GpmcQueryResultScopeNode> ResultNodes { get; } = new ObservableCollection<GpmcQueryResultScopeNode>();

		private IUnityContainer Container { get; }

		/// <summary>Selects a result node in the console through the form view showing this node.</summary>
		public void SelectChildScopeNode(GpmcQueryResultScopeNode scopeNode)
		{
			// The host control registers itself in this container once the form view is open.
			if (Container.IsRegistered<MmcFormViewHostControl>())
			{
				Container.Resolve<MmcFormViewHostControl>().SelectScopeNode(scopeNode);
			}
		}

		/// <summary>Runs the modeling wizard (modal, so the console waits for it).</summary>
		protected override void OnSyncAction(SyncAction action, SyncStatus status)
		{
			var wizard = Container.Resolve<ModelingWizard>();
			if (Container.Resolve<IDialogHost>().ShowDialog(wizard))
			{
				AddResultNode(wizard.ViewModel);
			}
		}

		/// <summary>
		/// Keeps an accepted run: a result node whose container holds the run's view model as one
		/// instance, so that the node and both result views read the same results.
		/// </summary>
		private void AddResultNode(ModelingWizardViewModel viewModel)
		{
			var nodeContainer = Container.CreateChildContainer();
			nodeContainer.RegisterInstance(viewModel);
			var node = new GpmcQueryResultScopeNode(nodeContainer) { DisplayName = viewModel.ResultNodeName };
			// Putting the node back in its place makes the list show the new name.
			node.ScopeNodeRenamed += (s, e) => ResultNodes[ResultNodes.IndexOf(node)] = node;
			node.ScopeNodeRemoved += (s, e) => ResultNodes.Remove(node);
			Children.Add(node);
			ResultNodes.Add(node);
		}
	}
}
