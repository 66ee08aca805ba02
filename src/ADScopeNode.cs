/*
 * Provides the console scope node that, on expansion, asks the hosting process over a per-process
 * named pipe for the current GPO's information. It builds a Scope from that GPO's type and
 * directory path, loads templates, and registers both in the node's Unity container. The
 * constructor seeds the container with host settings, the hosted view type and proxies. Refresh
 * only reaches subscribers after OnExpand has registered the shared ActionBridge instance.
 */
namespace Obrotro.GroupPolicy.GpmcSnapin
{
	using System;
	using System.Collections.Generic;
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using Obrotro.Diagnostics.Tracing;
	using Obrotro.GroupPolicy.DataModel;
	using Obrotro.GroupPolicy.DataModel.Container;
	using Obrotro.GroupPolicy.DataModel.Templates;
	using Obrotro.GroupPolicy.GpmcSnapin.Controls;
	using Obrotro.GroupPolicy.GpmcSnapin.InteropSnapin;
	using Obrotro.GroupPolicy.GpmcSnapin.Properties;
	using Obrotro.GroupPolicy.Utilities;
	using Microsoft.ManagementConsole;
	using Unity;

	public class AdScopeNode : ScopeNode
	{
		/// <summary>
		/// Created once per process and reused by every call; its address is the pipe URI built
		/// from this process id.
		/// </summary>
		private static readonly ChannelFactory<IGpeInfoPipe> GpeInfoPipeChannelFactory =
			new ChannelFactory<IGpeInfoPipe>(new NetNamedPipeBinding(), new EndpointAddress(GpeInformation.Uri));

		private const string SourceFile = @"E:\work\3bccacaef185138c\GroupPolicy\DdcModules\GpmcSnapin\ADScopeNode.cs";

		/// <summary>
		/// Sequence number sent with each pipe request; starts at zero and is incremented only
		/// under the factory lock.
		/// </summary>
		private static int _nextGpeInfoId;

		public AdScopeNode(IUnityContainer container, Obrotro.GroupPolicy.Utilities.Phase policyPhase) : base(enableAsyncOps: true)
		{
			Log.Tracer.TraceEntry(new TC(24, ".ctor", SourceFile), policyPhase.ToString());

			Container = container;
			PolicyPhase = policyPhase;
			DisplayName = Resources.ADScopeNode_DisplayName;
			Container.RegisterInstance<IDictionary<string, object>>("hostContext", instance: new Dictionary<string, object>());
			Container.RegisterInstance<HostResources>(instance: new HostResources
			{
				ShowPoliciesControlBorder = true, ShowTemplateFunctionality = true
			});
			Container.RegisterInstance<Type>(Constants.HostedUserControlType, instance: typeof(AdScopeView));

			// The single form view hosts the control type registered above and carries the
			// container as its Tag.
			ViewDescriptions = new ViewDescriptionCollection
			{
				new FormViewDescription
				{
					DisplayName = Resources.ADScopeNode_DisplayName,
					ControlType = typeof(MmcFormViewHostControl),
					ViewType = typeof(FormView),
					Tag = Container
				}
			};

			var nonUiProxies = new NonUiProxies();
			Container.RegisterInstance<IAdProxies>(instance: nonUiProxies);
			GpoModelContainer.InitializeAdProxies(nonUiProxies);
		}

		private Phase PolicyPhase { get; }

		private IUnityContainer Container { get; }

		private Scope Scope { get; set; }

		private TemplateScope TemplateScope { get; set; }

		protected override void OnExpand(AsyncStatus status)
		{
			Log.Tracer.TraceEntry(new TC(56, nameof(OnExpand), SourceFile), status.Title);

			try
			{
				var gpeInformation = GetGpeInformation();

				var scopeContext = Container.Resolve<ScopeContext>();
				scopeContext.IsWritable = true;
				scopeContext.VisibleVersions = "P=*;S=AD";
				scopeContext.IsRunningInGpedit = true;
				scopeContext.Phase = PolicyPhase;
				Container.RegisterInstance<IScopeContext>(instance: scopeContext);
				// Only an ActiveDirectory GPO passes its DsPathRoot; for example, a Local GPO
				// yields GpoType.Local with an empty path.
				Scope = new Scope(MapInteropGpoTypeToGpoType(gpeInformation.GpoType),
					gpeInformation.GpoType == GpmcSnapinGpoType.ActiveDirectory ? gpeInformation.DsPathRoot : string.Empty, PolicyPhase);
				Scope.Dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
				TemplateScope = TemplateManager.LoadTemplates();

				Container.RegisterInstance<Scope>(instance: Scope);
				Container.RegisterInstance<TemplateScope>(instance: TemplateScope);
				Container.RegisterInstance<IScope>(instance: Scope);
				// Also registered under a phase-specific name: computerScope when Scope.Phase is
				// Computer, userScope otherwise.
				Container.RegisterInstance<Scope>(Scope.Phase == Obrotro.GroupPolicy.Utilities.Phase.Computer ? "computerScope" : "userScope",
					instance: Scope);

				// Registering the resolved instance makes later Resolve<ActionBridge> calls, such
				// as the one in OnRefresh, return this same object, so its Refresh subscribers are
				// reached.
				Container.RegisterInstance(instance: Container.Resolve<ActionBridge>());

				var nonUiProxies = new NonUiProxies();
	
				Container.RegisterInstance<IAdProxies>(instance: nonUiProxies);
				GpoModelContainer.InitializeAdProxies(nonUiProxies);

				// Refresh is offered only after setup succeeds; an exception above is logged and
				// rethrown, which skips this line and base.OnExpand.
				EnabledStandardVerbs = StandardVerbs.Refresh;
			}
			catch (Exception ex)
			{
				Log.Tracer.TraceError(new TC(91, nameof(OnExpand), SourceFile), ex.Message);

				throw;
			}

			base.OnExpand(status);
		}

		/// <summary>
		/// Local and ActiveDirectory map directly, while Other and any unlisted value fall back to
		/// ActiveDirectoryCheckForNewer.
		/// </summary>
		private static GpoType MapInteropGpoTypeToGpoType(GpmcSnapinGpoType type)
		{
			switch (type)
			{
				case GpmcSnapinGpoType.Local:
					return GpoType.Local;
				case GpmcSnapinGpoType.ActiveDirectory:
					return GpoType.ActiveDirectory;
				case GpmcSnapinGpoType.Other:
					return GpoType.ActiveDirectoryCheckForNewer;
				default:
					return GpoType.ActiveDirectoryCheckForNewer;
			}
		}

		protected override void OnRefresh(AsyncStatus status)
		{
			base.OnRefresh(status);
			Container.Resolve<ActionBridge>().ExecuteRefresh();
		}

		/// <summary>
		/// Opens a new channel per call, fetches the information, and closes or aborts that channel
		/// in the finally block whether the call returned or threw.
		/// </summary>
		private static GpeInformation GetGpeInformation()
		{
			IGpeInfoPipe proxy = null;
			Log.Tracer.TraceEntry(new TC(136, nameof(GetGpeInformation), SourceFile), "Enter");

			try
			{
				proxy = GpeInfoPipeChannelFactory.CreateChannel();

				// The id increment and the request both run under the shared factory lock, so
				// concurrent callers get distinct ids and send one request at a time.
				lock (GpeInfoPipeChannelFactory)
					return proxy.GetInformation(_nextGpeInfoId++);
			}
			catch (Exception ex)
			{
				Log.Tracer.TraceError(new TC(147, nameof(GetGpeInformation), SourceFile), ex.Message);

				throw;
			}
			finally
			{
				if (proxy is IChannel channel)
				{
					// Looks like Close() may sometimes leave the channel in the Faulted state,
					// so check that first and if so call Abort().
					if (channel.State == CommunicationState.Faulted)
					{
						try
						{
							channel.Abort();
						}
						catch (Exception ex)
						{
							Log.Tracer.TraceWarning(new TC(163, nameof(GetGpeInformation), SourceFile) ,ex.Message);
						}
					}
					else
					{
						try
						{
							channel.Close();
						}
						catch (Exception ex)
						{
							Log.Tracer.TraceError(new TC(174, nameof(GetGpeInformation), SourceFile) ,ex.Message);

							// A failed Close is logged and followed by Abort rather than rethrown.
							channel.Abort();
						}
					}
				}
			}
		}
	}
}
