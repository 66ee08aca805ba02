/*
 * Extends the listed console node types with a namespace extension. It resolves the policy phase
 * from the primary node's type and, for a known phase, adds one AdScopeNode built through a new
 * Unity container.
 */
namespace Obrotro.GroupPolicy.GpmcSnapin
{
	using Obrotro.Console.CommonControls.DialogHost;
	using Obrotro.GroupPolicy.Utilities;
	using Microsoft.ManagementConsole;
	using Microsoft.ManagementConsole.Advanced;
	using Unity;

	[SnapInSettings("{B6410F03-3F1F-4d23-9E51-AB0C00A7C76B}", DisplayName = "Obrotro Extension to GPEdit", Description = "Obrotro Policy Manager", Vendor = "Obrotro Systems Inc.")]
	[ExtendsNodeType("{8FC0B739-A0E1-11D1-A7D3-0000F87571E3}")]
	[ExtendsNodeType("{8FC0B73B-A0E1-11D1-A7D3-0000F87571E3}")]
	[ExtendsNodeType("{D37CB93E-0DDC-4204-AA04-C3D70B01A7D8}")]
	[ExtendsNodeType("{BEEE20C8-27BD-47e3-B315-4837E11C5B1A}")]
	public class AdSnapin : NamespaceExtension
	{
		private IUnityContainer UnityContainer { get; set; }

		protected override void OnInitialize()
		{
			Log.Tracer.TraceInformation("ADSnapin.cs-26");
			var policyPhase = PolicyScopeResolver.ResolvePolicyScope(PrimaryNode.NodeType);
			// An Unknown phase leaves the node without children and skips base.OnInitialize.
			if (policyPhase == Obrotro.GroupPolicy.Utilities.Phase.Unknown)
			{
				return;
			}

			UnityContainer = new UnityContainer();
			var dialogHost = new MmcDialogHost(Console);
			UnityContainer.RegisterInstance<IDialogHost>(instance: dialogHost);
			// Registering the phase lets Unity supply the AdScopeNode constructor's Phase
			// argument.
			UnityContainer.RegisterInstance<Obrotro.GroupPolicy.Utilities.Phase>(instance: policyPhase);
			PrimaryNode.Children.Add(UnityContainer.Resolve<AdScopeNode>());
			
			base.OnInitialize();
		}
	}
}
