/*
 * Drives PolicyEditorViewModel the way its dialog would. OpenEditor resolves the editor from a
 * child container holding a PolicyEditorSetup (the mode and the policy), and Press clicks the
 * current wizard page's button after asserting it is enabled. The wizard runs through the
 * Identity, Settings, Filters and Summary pages. Its finish, like the sheet's OK, either lands on
 * a refusal or Failure page or throws TypeLoadException at the save, with the commit already made.
 * The details tests resolve PolicyDetailsViewModel directly, choose a category and check the
 * settings it lists.
 */
namespace Obrotro.GroupPolicy.Tests
{
	using System;
	using System.IO;
	using System.Linq;
	using Obrotro.GroupPolicy.DataModel;
	using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
	using Obrotro.GroupPolicy.ToStudioLib;
	using Obrotro.GroupPolicy.ToStudioLib.PropertyEditors;
	using Obrotro.GroupPolicy.Utilities;
	using Unity;
	using Xunit;
	using ModelText = Obrotro.GroupPolicy.DataModel.Properties.Resources;

	/// <summary>
	/// The policy editor (new-policy wizard, property sheet) and the policy details, driven as a user
	/// drives them. Under Mono TaskProcessor.RunWorkerAsync cannot even be compiled (a closure of it
	/// holds the WPF TaskProcessorDialog), so the editor's save after the commit is where these stop.
	/// </summary>
	public class PolicyEditorTests
	{
		// Set up as PolicyTasks does before it resolves the dialog.
		private static PolicyEditorViewModel OpenEditor(TestHost host, PolicyEditorMode mode, FilterSet policy = null)
		{
			// Each editor gets its own setup in its own child container, while the host's scope
			// and dialogs stay shared, so a wizard and a sheet can be opened in one test.
			var child = host.Container.CreateChildContainer();
			child.RegisterInstance(new PolicyEditorSetup { Mode = mode, FilterSet = policy });
			return child.Resolve<PolicyEditorViewModel>();
		}

		// What a user can press: the current page's button when the view shows it enabled.
		private static bool Press(Func<WizardPage, PropertyEditorButton> button, PropertyEditor editor)
		{
			// The cast requires a wizard page. The sheet's OK is reached through PropertySheet
			// instead.
			var pressed = button((WizardPage)editor.CurrentPage);
			Assert.True(pressed.IsEnabled, editor.CurrentPage.Name);
			// Execute returns false when the page refuses to move on, as on a clashing name.
			return pressed.Execute();
		}

		[Fact]
		public void TheWizardProposesTheFirstFreeNameAndCreatesThePolicy()
		{
			using (var host = new TestHost())
			{
				// NEW POLICY 0 is taken, ignoring case, so the proposal moves on to number 1.
				PoliciesTests.AddPolicy(host.Scope, "NEW POLICY 0");
				var editor = OpenEditor(host, PolicyEditorMode.NewPolicy);
				var wizard = editor.PropertyEditor;
				Assert.Equal("New Policy 1", editor.FilterSetName);

				Press(p => p.NextButton, wizard);
				Assert.Equal("Settings", wizard.CurrentPage.Name);
				// The setting editor is a WPF dialog: the setting is configured as it commits it.
				var timer = editor.FilterSet.Settings["SessionIdleTimer"];
				timer.SettingState = State.Enabled;
				((NumberSettingValue)timer.DataObject).Value = 45;
				Press(p => p.NextButton, wizard);
				Assert.Equal("Filters", wizard.CurrentPage.Name);
				Press(p => p.NextButton, wizard);
				Assert.Equal("Summary", wizard.CurrentPage.Name);
				Assert.Equal(1, editor.ConfiguredSettingsCount);
				// Nothing joins the scope before Finish.
				Assert.Equal(new[] { "Unfiltered", "NEW POLICY 0" }, host.Scope.FilterSets.Select(p => p.Name));

				// Create commits, then saves through TaskProcessor: the Mono edge.
				Assert.Throws<TypeLoadException>(() => Press(p => p.FinishButton, wizard));
				// The policy was committed before the throw. It takes priority 3, with two
				// policies already in the scope.
				Assert.Equal("Create", wizard.CurrentPage.Name);
				var created = host.Scope.FilterSets.Last();
				Assert.Equal("New Policy 1", created.Name);
				Assert.Equal(3, created.Priority);
				Assert.Equal(45, ((NumberSettingValue)created.Settings["SessionIdleTimer"].DataObject).Value);
			}
		}

		[Fact]
		public void ACreateWhoseCommitFailsShowsTheFailurePageAndOffersARestart()
		{
			using (var host = new TestHost())
			{
				var editor = OpenEditor(host, PolicyEditorMode.NewPolicy);
				var wizard = editor.PropertyEditor;
				Press(p => p.NextButton, wizard);
				// Meanwhile the name was taken (another console's policy, loaded by a refresh).
				PoliciesTests.AddPolicy(host.Scope, "new policy 0");
				Press(p => p.NextButton, wizard);
				Press(p => p.NextButton, wizard);
				Press(p => p.FinishButton, wizard);

				Assert.Equal("Failure", wizard.CurrentPage.Name);
				// The Failure page carries the model's name-exists text, and the scope holds only
				// Unfiltered and the added policy.
				Assert.Equal(ModelText.PolicyNameExists("New Policy 0"), editor.Exception);
				Assert.Equal(2, host.Scope.FilterSets.Count);
				Assert.True(editor.RestartCommand.CanExecute(null));
				// Restart returns the wizard to its first page.
				editor.RestartCommand.Execute(null);
				Assert.Equal("Identity", wizard.CurrentPage.Name);
			}
		}

		[Fact]
		public void TheIdentityPageRefusesAClashingNameInTheWizardAndTheSheet()
		{
			using (var host = new TestHost())
			{
				PoliciesTests.AddPolicy(host.Scope, "Sales");
				var marketing = PoliciesTests.AddPolicy(host.Scope, "Marketing");
				host.Scope.Save();
				// These bytes are compared later to prove that a refused OK writes nothing.
				var saved = File.ReadAllBytes(host.Scope.FilePath);

				var wizard = OpenEditor(host, PolicyEditorMode.NewPolicy);
				wizard.FilterSetName = " sales";
				Assert.False(Press(p => p.NextButton, wizard.PropertyEditor));
				Assert.Equal("Identity", wizard.PropertyEditor.CurrentPage.Name);
				// Next is refused and the wizard stays on Identity. The single message quotes the
				// name trimmed, as "sales".
				Assert.Equal(ModelText.PolicyNameExists("sales"), ((CtxMessageBox)host.Dialogs.Shown.Single()).Text);

				var sheet = OpenEditor(host, PolicyEditorMode.EditPolicy, marketing);
				sheet.FilterSetName = "SALES";
				// The sheet's OK is refused in the same way, adding a second box and leaving the
				// model's name as it was.
				Assert.False(((PropertySheet)sheet.PropertyEditor).OkButton.Execute());
				Assert.Equal(2, host.Dialogs.Shown.Count);
				Assert.Equal("Marketing", marketing.Name);
				Assert.Equal(saved, File.ReadAllBytes(host.Scope.FilePath));

				// A free name is committed into the scope; the save behind the progress dialog is the Mono edge.
				sheet.FilterSetName = "Marketing EMEA";
				Assert.Throws<TypeLoadException>(() => ((PropertySheet)sheet.PropertyEditor).OkButton.Execute());
				// The rename reached the model before the throw.
				Assert.Equal("Marketing EMEA", marketing.Name);
			}
		}

		[Fact]
		public void PolicyDetailsListTheSelectedCategorysSettingsAndSearchNarrowsThem()
		{
			using (var host = new TestHost(Phase.User))
			{
				var details = host.Container.Resolve<PolicyDetailsViewModel>();
				// In a fresh user-phase scope, index 0 is Unfiltered.
				details.FilterSet = host.Scope.FilterSets[0];

				// Session holds its Printing sub-category.
				details.SelectedSettingCategory = details.SettingCategories.Single(c => c.DisplayName == "Session");
				// The list is sorted by display name and includes the Printing sub-category's
				// settings.
				Assert.Equal(new[] { "Allowed URLs for content redirection", "Auto-create client printers", "Client clipboard redirection", "Client printer name format" },
					details.Settings.Select(s => s.Definition.DisplayName));

				// Both words must appear, so Client clipboard redirection, which lacks printer,
				// drops out.
				details.SettingsSearch.SearchText = "PRINTER  client";
				details.SettingsSearch.Execute();
				Assert.Equal(new[] { "Auto-create client printers", "Client printer name format" }, details.Settings.Select(s => s.Definition.DisplayName));

				// The Active category lists configured settings only, and Unfiltered has none
				// here.
				details.SelectedSettingCategory = details.SettingCategories.Single(c => c.CategoryType == CategoryType.Active);
				Assert.Empty(details.Settings);
			}
		}

		[Fact]
		public void RemovingASettingRevertsItToItsDefaultOnlyAfterTheConfirmation()
		{
			using (var host = new TestHost())
			{
				var policy = PoliciesTests.AddPolicy(host.Scope, "Call centre");
				var timer = policy.Settings["SessionIdleTimer"];
				timer.SettingState = State.Enabled;
				((NumberSettingValue)timer.DataObject).Value = 30;
				host.Scope.Save();
				var details = host.Container.Resolve<PolicyDetailsViewModel>();
				details.FilterSet = policy;
				details.SelectedSettingCategory = details.SettingCategories.Single(c => c.CategoryType == CategoryType.Active);
				// Choosing Active selects its first setting, here the only configured one.
				Assert.Same(timer, details.SelectedSetting.Setting);

				host.Dialogs.Answers.Enqueue(false);
				// A No keeps both the state and the value.
				details.RemoveSettingCommand.Execute(null);
				Assert.Equal(State.Enabled, timer.SettingState);
				Assert.Equal(30, ((NumberSettingValue)timer.DataObject).Value);

				host.Dialogs.Answers.Enqueue(true);
				// Yes returns the setting to NotConfigured with the default value 1440 and drops
				// it from Active. The reload, at index 1 after Unfiltered, shows it unconfigured.
				details.RemoveSettingCommand.Execute(null);
				Assert.Equal(State.NotConfigured, timer.SettingState);
				Assert.Equal(1440, ((NumberSettingValue)timer.DataObject).Value);
				Assert.Empty(details.Settings);
				Assert.False(host.Reload().FilterSets[1].Settings["SessionIdleTimer"].IsConfigured);
				// One confirmation was shown for each attempt.
				Assert.Equal(2, host.Dialogs.Shown.Count);
			}
		}
	}
}
