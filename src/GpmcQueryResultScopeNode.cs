namespace Obrotro.GroupPolicy.GpmcSnapin
{
	using System;
	using System.Windows.Forms;
	using Obrotro.GroupPolicy.GpmcSnapin.Controls;
	using Obrotro.GroupPolicy.GpmcSnapin.Properties;
	using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
	using Microsoft.ManagementConsole;
	using Microsoft.ManagementConsole.Advanced;
	using Unity;
	using MessageBoxParameters = Microsoft.ManagementConsole.Advanced.MessageBoxParameters;

	public class GpmcQueryResultScopeNode : ScopeNode
	{
		public event EventHandler ScopeNodeRemoved;

		public event EventHandler ScopeNodeRenamed;

		public IUnityContainer Container { get; }

		public ModelingWizardViewModel ViewModel { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="GpmcQueryResultScopeNode"/> class.
		/// </summary>
		/// <param name="container">The container.</param>
		public GpmcQueryResultScopeNode(IUnityContainer container) : base(true)
		{
			Log.Tracer.TraceInformation("GpmcQueryResultScopeNode.cs-32");
			// The child container keeps this node's registrations apart from those of sibling
			// result nodes.
			Container = container.CreateChildContainer();
			DisplayName = "Obrotro Group Policy Modeling";
			ViewModel = Container.Resolve<ModelingWizardViewModel>();

			// Enable standard verbs.
			EnabledStandardVerbs = StandardVerbs.Rename | StandardVerbs.Delete;

			RegisterFormViewDescriptions();
		}

		/// <summary>
		/// Registers the form view descriptions.
		/// </summary>
		private void RegisterFormViewDescriptions()
		{
			Log.Tracer.TraceInformation("GpmcQueryResultScopeNode.cs-42");
			// The split view is chosen if either computer or user HTML results exist; otherwise
			// the plain results view is used.
			if (!string.IsNullOrEmpty(ViewModel.ModelingHtmlComputerResults) || !string.IsNullOrEmpty(ViewModel.ModelingHtmlUserResults))
			{
				Container.RegisterInstance<Type>(Constants.HostedUserControlType, instance: typeof(GpmcModelingSplitResultsView));
			}
			else
			{
				Container.RegisterInstance<Type>(Constants.HostedUserControlType, instance: typeof(GpmcModelingResultsView));
			}

			ViewDescriptions = new ViewDescriptionCollection
			{
				new FormViewDescription()
				{
					DisplayName = Resources.GpmcQueryResultScopeNode_ViewDescriptionDisplayName,
					ControlType = typeof(MmcFormViewHostControl),
					ViewType = typeof(FormView),
					Tag = Container
				}
			};
		}

		/// <summary>
		/// This method is called to rename the node.
		/// </summary>
		/// <param name="newText">The new name.</param>
		/// <param name="status">The status.</param>
		protected override void OnRename(string newText, SyncStatus status)
		{
			// The display name is updated before listeners are notified, so they read the new
			// name.
			base.OnRename(newText, status);
			DisplayName = newText;
			OnScopeNodeRenamed(this);
		}

		/// <summary>
		/// This method is called to delete the node.
		/// </summary>
		/// <param name="status">The status.</param>
		protected override void OnDelete(SyncStatus status)
		{
			// The base call runs before the confirmation; the node is removed only if the user
			// answers Yes.
			base.OnDelete(status);

			var messageBoxParameters = new MessageBoxParameters
			{
				Buttons = MessageBoxButtons.YesNo,
				Caption = Resources.GpmcQueryResultScopeNode_DeleteNodeCaption,
				Text = Resources.GpmcQueryResultScopeNode_DeleteNodeText,
				Icon = MessageBoxIcon.Question,
				DefaultButton = MessageBoxDefaultButton.Button1
			};

			if (SnapIn.Console.ShowDialog(messageBoxParameters) == DialogResult.Yes)
			{
				// The node must be detached before the Removed event fires, so handlers see it
				// already gone.
				Parent.Children.Remove(this);
				OnScopeNodeRemoved(this);
			}
		}

		/// <summary>
		/// This method is called to fire ScopeNodeRemoved event.
		/// </summary>
		/// <param name="scopeNode">The scope node.</param>
		private void OnScopeNodeRemoved(ScopeNode scopeNode)
		{
			ScopeNodeRemoved?.Invoke(scopeNode, EventArgs.Empty);
		}

		/// <summary>
		/// This method is called to fire ScopeNodeRenamed event.
		/// </summary>
		/// <param name="scopeNode">The scope node.</param>
		private void OnScopeNodeRenamed(ScopeNode scopeNode)
		{
			ScopeNodeRenamed?.Invoke(scopeNode, EventArgs.Empty);
		}
	}
}
