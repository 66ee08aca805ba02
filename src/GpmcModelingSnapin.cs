namespace Obrotro.GroupPolicy.GpmcSnapin
{
	using Obrotro.Console.CommonControls.DialogHost;
	using Microsoft.ManagementConsole;
	using Unity;

	/// <summary>
	/// The extension of the Group Policy Management Console: adds the Obrotro modeling node to its Group
	/// Policy Modeling node.
	/// </summary>
	[SnapInSettings("{5C0E4B7A-2D1F-4E8B-9A63-71F0C2D84B19}", DisplayName = "Obrotro Extension to GPMC", Description = "Obrotro Policy Modeling", Vendor = "Obrotro Systems Inc.")]
	[ExtendsNodeType(GpmcModelingNodeType)]
	public class GpmcModelingSnapin : NamespaceExtension
	{
		/// <summary>
		/// Stands for the node type of the management console's "Group Policy Modeling" node: the real
		/// GUID is not known here for sure, so this one of the snap-in's own takes its place.
		/// </summary>
		public const string GpmcModelingNodeType = "{0F3B8A52-6C2D-4E71-B9A4-3D5E8F1C2A60}";

		protected override void OnInitialize()
		{
			Log.Tracer.TraceInformation("GpmcModelingSnapin.cs-22");
			var container = new UnityContainer();
			container.RegisterInstance<IDialogHost>(instance: new MmcDialogHost(Console));
			container.RegisterInstance(new HostResources());
			PrimaryNode.Children.Add(container.Resolve<GpmcScopeNode>());

			base.OnInitialize();
		}
	}
}
