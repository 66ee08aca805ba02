// The studio host example: it does the studio's part, and no more. The studio is another console that
// shows the snap-in's views without their own command bars and draws its bar from
// HostResources.CommandDictionary. This window shows the modeling list and the compare-only templates
// view over a local GPO folder, with one bar button per published command and Refresh. On Linux, under
// Mono, it stops at the first WPF type and says so.
namespace Obrotro.GroupPolicy.Examples.StudioHost
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using Obrotro.Console.CommonControls.DialogHost;
	using Obrotro.GroupPolicy.DataModel;
	using Obrotro.GroupPolicy.DataModel.Container;
	using Obrotro.GroupPolicy.DataModel.Templates;
	using Obrotro.GroupPolicy.GpmcSnapin;
	using Obrotro.GroupPolicy.GpmcSnapin.Controls;
	using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
	using Obrotro.GroupPolicy.Utilities;
	using Unity;

	internal static class Program
	{
		[STAThread]
		private static int Main(string[] args)
		{
			if (args.Length > 0)
			{
				Scope.StorageRoot = args[0];
			}

			var container = new UnityContainer();
			var resources = new HostResources { IsRunningInStudio = true, IsRunningInMmcStudio = true };
			container.RegisterInstance(resources);
			container.RegisterInstance<IScopeContext>(new ScopeContext { IsRunningInGpedit = false, IsWritable = true, VisibleVersions = "P=XD;S=XD" });
			container.RegisterInstance<IDictionary<string, object>>("hostContext", new Dictionary<string, object>());
			var nonUiProxies = new NonUiProxies();
			container.RegisterInstance<IAdProxies>(nonUiProxies);
			GpoModelContainer.InitializeAdProxies(nonUiProxies);
			foreach (var phase in new[] { Phase.Computer, Phase.User })
			{
				var scope = new Scope(GpoType.Local, string.Empty, phase);
				if (!File.Exists(scope.FilePath))
				{
					scope.Save();
				}

				container.RegisterInstance(phase == Phase.Computer ? "computerScope" : "userScope", scope);
				if (phase == Phase.Computer)
				{
					// The studio's current scope, which the policy editor asks for unnamed.
					container.RegisterInstance(scope);
				}

				// Read again for every wizard run, so that each run models the policies as saved then.
				container.RegisterFactory<Stream>(phase == Phase.Computer ? "computerDocument" : "userDocument", c => new MemoryStream(File.ReadAllBytes(scope.FilePath)));
			}

			System.Console.WriteLine("Local GPO folder: " + Path.GetDirectoryName(Path.GetDirectoryName(container.Resolve<Scope>("computerScope").FilePath)));
			container.RegisterInstance(TemplateManager.LoadTemplates());
			container.RegisterInstance(new ActionBridge());
			container.RegisterInstance<IPolicyDetailsRefresh>(new PolicyDetailsRefresh());
			try
			{
				return ShowWindow(container, resources);
			}
			catch (Exception e)
			{
				var inner = e.GetBaseException();
				System.Console.WriteLine("stopped: the studio's window (WPF) is not available here: " + inner.GetType().Name + ": " + inner.Message);
				return 1;
			}
		}

		private static int ShowWindow(IUnityContainer container, HostResources resources)
		{
			var window = new Window { Title = "Studio host example", Width = 1000, Height = 700 };
			container.RegisterInstance<IDialogHost>(new DefaultDialogHost(window));
			var status = new TextBlock { Margin = new Thickness(4) };
			container.RegisterInstance<Action>("UpdateSelection", () => status.Text = ((Func<string>)resources.CommandDictionary["SelectedReportName"])());

			var templates = new ContentControl { Content = container.Resolve<TemplatesCompareOnlyViewModel>() };
			resources.ApplyResourceDictionary(templates);
			var tabs = new TabControl();
			tabs.Items.Add(new TabItem { Header = "Modeling", Content = new ModelingListView(container) });
			tabs.Items.Add(new TabItem { Header = "Templates", Content = templates });

			// The view models have published their commands by now.
			var bar = new WrapPanel();
			foreach (var entry in resources.CommandDictionary.Where(e => e.Value is ICommand))
			{
				bar.Children.Add(new Button { Content = entry.Key, Command = (ICommand)entry.Value, Margin = new Thickness(2) });
			}

			var refresh = new Button { Content = "Refresh", Margin = new Thickness(2) };
			refresh.Click += (s, e) => container.Resolve<ActionBridge>().ExecuteRefresh();
			bar.Children.Add(refresh);

			var layout = new DockPanel();
			DockPanel.SetDock(bar, Dock.Top);
			DockPanel.SetDock(status, Dock.Bottom);
			layout.Children.Add(bar);
			layout.Children.Add(status);
			layout.Children.Add(tabs);
			window.Content = layout;
			return new Application().Run(window);
		}
	}
}
