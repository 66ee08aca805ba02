// The GPO storage root, the templates folder and the stand-in description file are process-wide
// settings, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Obrotro.GroupPolicy.Tests
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Windows;
	using System.Windows.Forms;
	using Obrotro.Console.CommonControls.DialogHost;
	using Obrotro.GroupPolicy.DataModel;
	using Obrotro.GroupPolicy.DataModel.Templates;
	using Obrotro.GroupPolicy.GpmcSnapin;
	using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
	using Obrotro.GroupPolicy.ToStudioLib;
	using Obrotro.GroupPolicy.Utilities;
	using Unity;

	/// <summary>
	/// A GPO folder of the test's own and a container registered the way AdScopeNode (OnExpand)
	/// and ScopeView register things. The progress dialog behind ScopeSave is WPF, so the test's
	/// own IScopeSave saves the scope directly; dialogs answer through the test's IDialogHost.
	/// </summary>
	public sealed class TestHost : IDisposable
	{
		public TestHost(Phase phase = Phase.Computer)
		{
			Root = Path.Combine(Path.GetTempPath(), "obrotro-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Root);
			Scope.StorageRoot = Root;
			TemplateManager.TemplatesFolder = Path.Combine(Root, "Templates");

			Container = new UnityContainer();
			Container.RegisterInstance<IDialogHost>(Dialogs);
			Container.RegisterInstance<Phase>(phase);
			Container.RegisterInstance<IDictionary<string, object>>("hostContext", new Dictionary<string, object>());
			Container.RegisterInstance(new HostResources { ShowPoliciesControlBorder = true, ShowTemplateFunctionality = true });
			var context = Container.Resolve<ScopeContext>();
			context.IsWritable = true;
			context.VisibleVersions = "P=*;S=AD";
			context.IsRunningInGpedit = true;
			context.Phase = phase;
			Container.RegisterInstance<IScopeContext>(context);
			Scope = new Scope(GpoType.Local, string.Empty, phase);
			Container.RegisterInstance(Scope);
			Container.RegisterInstance(TemplateManager.LoadTemplates());
			Container.RegisterInstance<IScope>(Scope);
			Container.RegisterInstance(phase == Phase.Computer ? "computerScope" : "userScope", Scope);
			Container.RegisterInstance(Container.Resolve<ActionBridge>());
			Container.RegisterInstance<IPolicyDetailsRefresh>(Container.Resolve<PolicyDetailsRefresh>());
			Container.RegisterInstance<IScopeSave>(new DirectScopeSave(Scope));
		}

		public string Root { get; }

		public IUnityContainer Container { get; }

		public Scope Scope { get; }

		public AnsweringDialogHost Dialogs { get; } = new AnsweringDialogHost();

		/// <summary>A new scope over the same GPO folder, as a later console session loads it.</summary>
		public Scope Reload()
		{
			return new Scope(GpoType.Local, string.Empty, Scope.Phase);
		}

		public void Dispose()
		{
			Container.Dispose();
			Directory.Delete(Root, true);
		}

		private sealed class DirectScopeSave : IScopeSave
		{
			private readonly Scope _scope;

			public DirectScopeSave(Scope scope)
			{
				_scope = scope;
			}

			public void Save()
			{
				_scope.Save();
			}
		}
	}

	/// <summary>
	/// Answers every dialog as the test says and records what was shown.
	/// </summary>
	public sealed class AnsweringDialogHost : IDialogHost
	{
		public Queue<bool> Answers { get; } = new Queue<bool>();

		public List<object> Shown { get; } = new List<object>();

		/// <summary>Sets a file dialog's file name before it is answered.</summary>
		public string FileName { get; set; }

		public bool ShowDialog(IDialogHostComponent component)
		{
			Shown.Add(component);
			var answer = Answers.Count > 0 && Answers.Dequeue();
			if (component is CtxMessageBox box)
			{
				typeof(CtxMessageBox).GetProperty(nameof(CtxMessageBox.Result)).SetValue(box, answer ? AcceptResult(box.Buttons) : CtxMessageBoxResult.CTX_MB_RESULT_CANCEL);
			}

			return answer;
		}

		/// <summary>The result to give a box for an accepting answer; null for the button's own OK or Yes.</summary>
		public CtxMessageBoxResult? NextAcceptResult { get; set; }

		private CtxMessageBoxResult AcceptResult(CtxMessageBoxButton buttons)
		{
			var result = NextAcceptResult ?? (buttons == CtxMessageBoxButton.YesCancel || buttons == CtxMessageBoxButton.YesNoCancel ? CtxMessageBoxResult.Yes : CtxMessageBoxResult.CTX_MB_RESULT_OK);
			NextAcceptResult = null;
			return result;
		}

		public bool ShowDialog(DependencyObject window)
		{
			throw new InvalidOperationException("A WPF window cannot be shown under Mono.");
		}

		public bool ShowDialog(CommonDialog dialog)
		{
			Shown.Add(dialog);
			if (dialog is FileDialog fileDialog && FileName != null)
			{
				fileDialog.FileName = FileName;
			}

			return Answers.Count > 0 && Answers.Dequeue();
		}
	}
}
