/*
 * Exercises the Policies tab against a real GPO folder. Each test builds a TestHost, which
 * supplies a fresh folder, a Unity container and a dialog host that follows a script, and adds
 * policies through AddPolicy. It then drives PoliciesViewModel commands or PolicyTasks and checks
 * both the live Scope and a scope read back from disk by host.Reload. A scope starts with the
 * single policy Unfiltered, so names and indexes count from it. Dialog answers are queued on
 * host.Dialogs before the command that shows a box, and an empty queue answers false.
 */
namespace Obrotro.GroupPolicy.Tests
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using Obrotro.GroupPolicy.DataModel;
	using Obrotro.GroupPolicy.GpmcSnapin;
	using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
	using Obrotro.GroupPolicy.ToStudioLib;
	using Obrotro.GroupPolicy.Utilities;
	using Unity;
	using Xunit;

	/// <summary>
	/// The Policies tab: PoliciesViewModel over the GPO's scope, its commands, and the scope's saved file.
	/// </summary>
	public class PoliciesTests
	{
		/// <summary>
		/// Creates, names and commits a policy in one step. A clashing or blank name throws from
		/// the setter or from Commit, as AClashingPolicyNameIsRefused shows. PolicyEditorTests and
		/// TemplatesTests call it as well.
		/// </summary>
		internal static FilterSet AddPolicy(Scope scope, string name)
		{
			var policy = scope.CreateFilterSet();
			policy.Name = name;
			policy.Commit();
			return policy;
		}

		/// <summary>
		/// Returns names in FilterSets order, and the assertions rely on that order following
		/// priority.
		/// </summary>
		private static string[] Names(Scope scope) => scope.FilterSets.Select(p => p.Name).ToArray();

		[Fact]
		public void PoliciesListTheSavedPoliciesInPriorityOrderAndSearchKeepsNamesHoldingEveryWord()
		{
			using (var host = new TestHost())
			{
				var policies = host.Container.Resolve<PoliciesViewModel>();
				Directory.CreateDirectory(Path.GetDirectoryName(host.Scope.FilePath));
				// The policies are written out of priority order so that the refresh has to sort
				// them. Priorities 1, 2, 3 and 4 give East Sales Desktops, sales office EAST and
				// Sales West, then the unnamed entry, which is listed as Unfiltered.
				File.WriteAllText(host.Scope.FilePath, "<ObrotroPolicies>"
					+ "<Policy Name='Sales West' Priority='3' /><Policy Name='East Sales Desktops' Priority='1' />"
					+ "<Policy Unfiltered='true' Priority='4' /><Policy Name='sales office EAST' Priority='2' />"
					+ "</ObrotroPolicies>");

				// The console's Refresh verb reaches the view model through the node's ActionBridge.
				host.Container.Resolve<ActionBridge>().ExecuteRefresh();
				Assert.Equal(new[] { "East Sales Desktops", "sales office EAST", "Sales West", "Unfiltered" }, policies.Policies.Select(p => p.Name));

				// Every word must appear in the name, ignoring case and word order, and the double
				// space does not matter. Both east and sales are in the first two names, while
				// Sales West has no east and Unfiltered has neither word.
				policies.SearchViewModel.SearchText = "east  SALES";
				policies.SearchViewModel.Execute();
				Assert.Equal(new[] { "East Sales Desktops", "sales office EAST" }, policies.Policies.Select(p => p.Name));

				// Cancelling the search brings all four policies back.
				policies.SearchViewModel.Cancel();
				Assert.Equal(4, policies.Policies.Count);
			}
		}

		[Fact]
		public void APolicyKeepsNamePriorityEnabledStateAndSettingsThroughSaveAndReload()
		{
			using (var host = new TestHost())
			{
				var policy = AddPolicy(host.Scope, "Branch offices");
				// Priority 1 puts this policy ahead of Unfiltered, which is why it is listed first
				// after the reload.
				policy.Priority = 1;
				policy.Enabled = false;
				var timer = policy.Settings["SessionIdleTimer"];
				timer.SettingState = State.Enabled;
				((NumberSettingValue)timer.DataObject).Value = 30;
				var origins = policy.Settings["WebSocketTrustedOrigins"];
				origins.SettingState = State.Enabled;
				((TextListSettingValue)origins.DataObject).Values.Add("wss://a.example");
				// Disabled still counts as configured, so this setting joins the two Enabled ones
				// in the IsConfigured check below.
				policy.Settings["SessionReliabilityConnections"].SettingState = State.Disabled;
				// The container's IScopeSave is the host's DirectScopeSave, which writes the scope
				// straight to its file.
				host.Container.Resolve<IScopeSave>().Save();

				var reloaded = host.Reload();
				Assert.Equal(new[] { "Branch offices", "Unfiltered" }, Names(reloaded));
				var loaded = reloaded.FilterSets[0];
				Assert.Equal(1, loaded.Priority);
				Assert.False(loaded.Enabled);
				Assert.True(reloaded.FilterSets[1].Enabled);
				Assert.Equal(30, ((NumberSettingValue)loaded.Settings["SessionIdleTimer"].DataObject).Value);
				Assert.Equal(new[] { "*", "wss://a.example" }, ((TextListSettingValue)loaded.Settings["WebSocketTrustedOrigins"].DataObject).Values);
				Assert.Equal(State.Disabled, loaded.Settings["SessionReliabilityConnections"].SettingState);
				Assert.Equal(new[] { "SessionIdleTimer", "SessionReliabilityConnections", "WebSocketTrustedOrigins" },
					loaded.Settings.Values.Where(s => s.IsConfigured).Select(s => s.Definition.Name).OrderBy(n => n));
			}
		}

		[Fact]
		public void PriorityAndEnableCommandsChangeTheScopeAndTheSavedFile()
		{
			using (var host = new TestHost())
			{
				AddPolicy(host.Scope, "A");
				var b = AddPolicy(host.Scope, "B");
				var policies = host.Container.Resolve<PoliciesViewModel>();
				policies.SelectedPolicy = b;

				// After two adds the order is Unfiltered, A, B, so B is last and Down is
				// unavailable. Two Ups bring B to the top, where Up is unavailable, and one Down
				// gives Unfiltered, B, A.
				Assert.False(policies.MovePolicyPriorityDownCommand.CanExecute(null));
				policies.MovePolicyPriorityUpCommand.Execute(null);
				policies.MovePolicyPriorityUpCommand.Execute(null);
				Assert.False(policies.MovePolicyPriorityUpCommand.CanExecute(null));
				policies.MovePolicyPriorityDownCommand.Execute(null);
				Assert.Same(b, policies.SelectedPolicy);
				Assert.Equal(new[] { "Unfiltered", "B", "A" }, policies.Policies.Select(p => p.Name));
				// The reload shows that the move commands saved the file without an explicit save.
				Assert.Equal(new[] { "Unfiltered", "B", "A" }, Names(host.Reload()));

				// A new policy starts enabled, so only Disable is offered. Each step is checked
				// against a fresh reload, in which FilterSets[1] is B.
				Assert.False(policies.EnablePolicyCommand.CanExecute(null));
				policies.DisablePolicyCommand.Execute(null);
				Assert.False(host.Reload().FilterSets[1].Enabled);
				Assert.False(policies.DisablePolicyCommand.CanExecute(null));
				policies.EnablePolicyCommand.Execute(null);
				Assert.True(host.Reload().FilterSets[1].Enabled);
			}
		}

		[Fact]
		public void DisablingAPolicyAnnouncesItsEnabledStateToTheList()
		{
			using (var host = new TestHost())
			{
				var policy = AddPolicy(host.Scope, "A");
				var policies = host.Container.Resolve<PoliciesViewModel>();
				policies.SelectedPolicy = policy;
				var changed = new List<string>();
				// Disabling through the command must raise exactly one PropertyChanged on the
				// policy itself, for Enabled.
				policy.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

				policies.DisablePolicyCommand.Execute(null);
				Assert.Equal(new[] { "Enabled" }, changed);
			}
		}

		[Fact]
		public void DeleteAsksFirstAndNeverTakesTheUnfilteredPolicy()
		{
			// The user phase: PolicyTasks finds the policy's scope under "userScope".
			using (var host = new TestHost(Phase.User))
			{
				AddPolicy(host.Scope, "Kiosks");
				host.Scope.Save();
				var policies = host.Container.Resolve<PoliciesViewModel>();
				// Index 1 is Kiosks, after Unfiltered.
				policies.SelectedPolicy = policies.Policies[1];

				// A false answer declines the confirmation. The box quotes the policy's name, and
				// the file keeps the policy.
				host.Dialogs.Answers.Enqueue(false);
				policies.DeletePolicyCommand.Execute(null);
				Assert.Contains("'Kiosks'", ((CtxMessageBox)host.Dialogs.Shown.Single()).Text);
				Assert.Equal(new[] { "Unfiltered", "Kiosks" }, Names(host.Reload()));

				// After Yes the policy leaves both the live scope and the file, and the selection
				// falls back to Unfiltered.
				host.Dialogs.Answers.Enqueue(true);
				policies.DeletePolicyCommand.Execute(null);
				Assert.Equal(new[] { "Unfiltered" }, Names(host.Scope));
				Assert.Equal(new[] { "Unfiltered" }, Names(host.Reload()));

				Assert.True(policies.SelectedPolicy.IsUnfiltered);
				Assert.False(policies.DeletePolicyCommand.CanExecute(null));
				host.Dialogs.Answers.Enqueue(true);
				// PolicyTasks refuses Unfiltered with InvalidOperationException even with a Yes
				// queued, so the rule does not rest on CanExecute alone.
				Assert.Throws<InvalidOperationException>(() => host.Container.Resolve<PolicyTasks>().DeletePolicy(policies.SelectedPolicy));
				Assert.Single(host.Scope.FilterSets);
			}
		}

		[Fact]
		public void AClashingPolicyNameIsRefused()
		{
			using (var host = new TestHost())
			{
				var sales = AddPolicy(host.Scope, "Sales");
				var other = host.Scope.CreateFilterSet();
				// Names are compared trimmed and case-insensitively, so " SALES " clashes with
				// Sales. A blank name is refused too.
				Assert.Throws<ArgumentException>(() => other.Name = " SALES ");
				Assert.Throws<ArgumentException>(() => other.Name = " ");

				// An edit copy may keep its own name, not take another's.
				sales.BeginEdit().Name = "sales";
				Assert.Throws<ArgumentException>(() => AddPolicy(host.Scope, "Marketing").BeginEdit().Name = "Sales");
				// FilterSets[0] is Unfiltered, and renaming its edit copy to Everyone is refused.
				Assert.Throws<ArgumentException>(() => host.Scope.FilterSets[0].BeginEdit().Name = "Everyone");

				// Two new policies named alike before either was committed: the second commit is refused.
				var first = host.Scope.CreateFilterSet();
				var second = host.Scope.CreateFilterSet();
				first.Name = second.Name = "Lab";
				first.Commit();
				Assert.Throws<ArgumentException>(() => second.Commit());
				// Marketing was committed by AddPolicy before its BeginEdit threw, and the refused
				// second Lab never joined the scope.
				Assert.Equal(new[] { "Unfiltered", "Sales", "Marketing", "Lab" }, Names(host.Scope));
			}
		}
	}
}
