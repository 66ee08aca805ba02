/*
 * Tests templates through TemplateTasks and the template view models, storing everything under the
 * host's own Templates folder. NewTemplate and Configure build and save user templates, and
 * StoredUserTemplates and BuiltIn read back what is stored. SaveAs performs the save-as dialog's
 * OK by resolving its view model in a child container. Collisions are steered by queueing answers
 * on host.Dialogs and by setting NextAcceptResult, which chooses the button a message box reports.
 * Configured turns a set's configured settings into sorted Name=State:Summary strings, so two
 * equal arrays mean the same settings in the same states.
 */
namespace Obrotro.GroupPolicy.Tests
{
	using System.IO;
	using System.Linq;
	using Obrotro.GroupPolicy.DataModel;
	using Obrotro.GroupPolicy.DataModel.FilterSelect;
	using Obrotro.GroupPolicy.DataModel.Templates;
	using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
	using Obrotro.GroupPolicy.ToStudioLib;
	using Obrotro.GroupPolicy.Utilities;
	using Unity;
	using Xunit;

	/// <summary>
	/// Templates through the view models and TemplateTasks. The save-as, editor and compare-chooser
	/// dialogs are WPF: a test builds their view model as the dialog would, or fills the compare setup
	/// as the chooser leaves it. TemplateTasks.CreatePolicy names the WPF editor dialog in its body, so
	/// Mono cannot compile it: its refusal of a template without settings is not run here.
	/// </summary>
	public class TemplatesTests
	{
		/// <summary>A saved user template with the given settings (a null value: configured as Disabled).</summary>
		private static Template NewTemplate(TestHost host, string name, params (string Setting, object Value)[] settings)
		{
			// The template is built over a new filter set that is never committed to the host
			// scope, so the policy list stays as it was.
			var template = TemplateManager.Create(name, host.Scope.CreateFilterSet());
			template.Description = name + " settings";
			foreach (var (setting, value) in settings)
			{
				Configure(template, setting, value);
			}

			// Commit followed by Save of the shared template scope puts the template on disk,
			// where StoredUserTemplates looks.
			template.Commit();
			TemplateManager.LoadTemplates().Save();
			return template;
		}

		private static void Configure(FilterSetBase set, string setting, object value)
		{
			var instance = set.Settings[setting];
			// A null value disables the setting and leaves its value untouched. Any other value
			// enables the setting and sets it.
			instance.SettingState = value == null ? State.Disabled : State.Enabled;
			// The case is chosen by value type. A type with no case gets only its state set.
			switch (instance.DataObject)
			{
				case BooleanSettingValue boolean when value != null:
					boolean.Value = (bool)value;
					break;
				case NumberSettingValue number when value != null:
					number.Value = (int)value;
					break;
				case TextSettingValue text when value != null:
					text.Value = (string)value;
					break;
				case TextListSettingValue list when value != null:
					// Clearing first drops existing entries, so the list holds exactly the given
					// strings.
					list.Values.Clear();
					((string[])value).ToList().ForEach(list.Values.Add);
					break;
			}
		}

		private static string[] Configured(FilterSetBase set)
		{
			// For example, an idle timer enabled at 30 gives SessionIdleTimer=Enabled:30.
			return set.Settings.Values.Where(s => s.IsConfigured).Select(s => s.Definition.Name + "=" + s.SettingState + ":" + s.Summary).OrderBy(s => s).ToArray();
		}

		/// <summary>The user templates as stored: the shared scope reloaded from the folder.</summary>
		private static string[] StoredUserTemplates()
		{
			var scope = TemplateManager.LoadTemplates();
			scope.Refresh(true);
			// Read-only templates are the built-in ones and are left out. Duplicate names stay, as
			// in Kiosk, Kiosk, Kiosk (2).
			return scope.Templates.Where(t => !t.IsReadOnly).Select(t => t.LocalizedName).OrderBy(n => n).ToArray();
		}

		private static Template BuiltIn(string name)
		{
			// This matches the stored Name, such as HighSecurity, not the display name "High
			// security".
			return TemplateManager.LoadTemplates().Templates.Single(t => t.IsReadOnly && t.Name == name);
		}

		/// <summary>The save-as dialog's OK, its view model resolved as PolicyTasks.SavePolicyAsTemplate registers it; true when it closes.</summary>
		private static bool SaveAs(TestHost host, FilterSet policy, string name)
		{
			using (var child = host.Container.CreateChildContainer())
			{
				// The policy is the dialog's input. The result is true only if Accept fires, which
				// a refused name or a cancelled collision prevents.
				child.RegisterInstance(policy);
				using (var dialog = child.Resolve<PolicySaveAsTemplateViewModel>())
				{
					var closed = false;
					dialog.Accept += (s, e) => closed = true;
					dialog.FilterSetName = name;
					dialog.AcceptCommand.Execute(null);
					return closed;
				}
			}
		}

		private static FilterSet Policy(TestHost host, int idleMinutes)
		{
			var policy = host.Scope.CreateFilterSet();
			policy.Name = "Kiosk";
			policy.Description = "For kiosks";
			Configure(policy, "SessionIdleTimer", idleMinutes);
			Configure(policy, "LogonMessage", "Welcome");
			return policy;
		}

		private static CtxMessageBox LastBox(TestHost host)
		{
			// Shown also records file dialogs, so only message boxes are considered.
			return (CtxMessageBox)host.Dialogs.Shown.Last(d => d is CtxMessageBox);
		}

		[Fact]
		public void SavingAPolicyAsATemplateStoresItsSettingsAndDescription()
		{
			using (var host = new TestHost())
			{
				var policy = Policy(host, 30);

				// No name: the message is shown and the dialog stays open.
				Assert.False(SaveAs(host, policy, " "));
				// A blank name gets an OK-only notice.
				Assert.Equal(CtxMessageBoxButton.OK, LastBox(host).Buttons);
				Assert.True(SaveAs(host, policy, "Kiosk"));

				Assert.Equal(new[] { "Kiosk" }, StoredUserTemplates());
				var template = TemplateManager.LoadTemplates().Templates.Single(t => t.Name == "Kiosk");
				Assert.Equal("For kiosks", template.Description);
				// The template carries the policy's configured settings as well as its
				// description.
				Assert.Equal(Configured(policy), Configured(template));
			}
		}

		[Fact]
		public void APolicySavedAsATemplateJoinsTheTemplatesListWithoutRefresh()
		{
			using (var host = new TestHost())
			{
				var list = host.Container.Resolve<TemplatesListViewModel>();
				Assert.True(SaveAs(host, Policy(host, 30), "Kiosk"));
				// This list was resolved before the save and must pick up the new template by
				// itself.
				Assert.Contains(list.Templates, t => t.Name == "Kiosk");
			}
		}

		[Fact]
		public void SavingAsTheNameOfAUserTemplateFollowsTheAnswer()
		{
			using (var host = new TestHost())
			{
				var existing = NewTemplate(host, "Kiosk", ("SessionIdleTimer", 30));
				var policy = Policy(host, 90);

				// Cancel: nothing changes.
				Assert.False(SaveAs(host, policy, "kiosk"));
				// With no answer queued, the YesNoCancel box reports Cancel.
				Assert.Equal(CtxMessageBoxButton.YesNoCancel, LastBox(host).Buttons);
				Assert.Equal(new[] { "Kiosk" }, StoredUserTemplates());
				Assert.Equal(new[] { "SessionIdleTimer=Enabled:30" }, Configured(existing));

				// No: added under a new name.
				host.Dialogs.Answers.Enqueue(true);
				// This overrides the default Yes for an accepting answer.
				host.Dialogs.NextAcceptResult = CtxMessageBoxResult.No;
				Assert.True(SaveAs(host, policy, "Kiosk"));
				Assert.Equal(new[] { "Kiosk", "Kiosk (2)" }, StoredUserTemplates());

				// Yes: replaces the existing template, in its file.
				host.Dialogs.Answers.Enqueue(true);
				Assert.True(SaveAs(host, policy, "Kiosk"));
				Assert.Equal(new[] { "Kiosk", "Kiosk (2)" }, StoredUserTemplates());
				// Replacing writes into Kiosk's existing file, so only two files remain.
				Assert.Equal(2, Directory.GetFiles(TemplateManager.TemplatesFolder).Length);
				Assert.Equal(Configured(policy), Configured(TemplateManager.LoadTemplates().Templates.Single(t => t.Name == "Kiosk")));
			}
		}

		[Fact]
		public void SavingAsTheNameOfABuiltInTemplateNeverReplacesIt()
		{
			using (var host = new TestHost())
			{
				var policy = Policy(host, 90);
				var builtIn = Configured(BuiltIn("HighSecurity"));

				// Its stored name: only a notice.
				host.Dialogs.Answers.Enqueue(true);
				// Matching the stored name ends with the OK notice, and nothing is saved even with
				// a true answer.
				Assert.False(SaveAs(host, policy, "HighSecurity"));
				Assert.Equal(CtxMessageBoxButton.OK, LastBox(host).Buttons);

				// Its display name: a copy, and only after Yes.
				Assert.False(SaveAs(host, policy, "High security"));
				// No answer is queued, so the YesCancel box reports Cancel and nothing is stored.
				Assert.Equal(CtxMessageBoxButton.YesCancel, LastBox(host).Buttons);
				Assert.Empty(StoredUserTemplates());
				host.Dialogs.Answers.Enqueue(true);
				Assert.True(SaveAs(host, policy, "High security"));

				// The copy takes the display name with (2), and the built-in settings are
				// unchanged.
				Assert.Equal(new[] { "High security (2)" }, StoredUserTemplates());
				Assert.Equal(builtIn, Configured(BuiltIn("HighSecurity")));
			}
		}

		[Fact]
		public void ExportThenImportGivesAnEqualTemplate()
		{
			using (var host = new TestHost())
			{
				// The settings cover text with XML-special characters, a false boolean, a list, a
				// number and a Disabled setting, so the round trip touches each value type.
				var template = NewTemplate(host, "Kiosk", ("SessionIdleTimer", 45), ("LogonMessage", "Hi <all> & \"you\""),
					("ClipboardRedirection", false), ("ContentRedirectionUrls", new[] { "https://a", "http://b" }), ("AutoCreateClientPrinters", null));
				var tasks = host.Container.Resolve<TemplateTasks>();
				// The same path serves both the save dialog and the open dialog.
				host.Dialogs.FileName = Path.Combine(host.Root, "exported.gpt");
				host.Dialogs.Answers.Enqueue(true);
				Assert.True(tasks.ExportTemplate(template));
				// The original is deleted so that the import meets no collision.
				TemplateManager.Delete(new[] { template });

				host.Dialogs.Answers.Enqueue(true);
				Assert.True(tasks.ImportTemplate());

				Assert.Equal(new[] { "Kiosk" }, StoredUserTemplates());
				var imported = TemplateManager.LoadTemplates().Templates.Single(t => !t.IsReadOnly);
				Assert.Equal((template.Name, template.Description), (imported.Name, imported.Description));
				Assert.Equal(Configured(template), Configured(imported));
				// Five settings are configured, and the Disabled one counts.
				Assert.Equal(5, Configured(imported).Length);
				// Two file dialogs and no message: it has settings for the editor's phase.
				Assert.Equal(2, host.Dialogs.Shown.Count);
			}
		}

		/// <summary>Imports the file, answering the collision box with <paramref name="result"/>.</summary>
		private static void ImportAnswering(TestHost host, CtxMessageBoxResult result)
		{
			// The first answer accepts the open-file dialog and the second answers the collision
			// box, where false gives Cancel. For an accepting answer, NextAcceptResult picks OK or
			// All.
			host.Dialogs.Answers.Enqueue(true);
			host.Dialogs.Answers.Enqueue(result != CtxMessageBoxResult.CTX_MB_RESULT_CANCEL);
			host.Dialogs.NextAcceptResult = result == CtxMessageBoxResult.CTX_MB_RESULT_CANCEL ? null : result;
			host.Container.Resolve<TemplateTasks>().ImportTemplate();
		}

		[Fact]
		public void ImportingOverAUserTemplateFollowsTheAnswer()
		{
			using (var host = new TestHost())
			{
				host.Dialogs.FileName = Path.Combine(host.Root, "exported.gpt");
				host.Dialogs.Answers.Enqueue(true);
				host.Container.Resolve<TemplateTasks>().ExportTemplate(NewTemplate(host, "Kiosk", ("SessionIdleTimer", 45)));

				// Cancel / OK / All: nothing, a new name, the same name.
				ImportAnswering(host, CtxMessageBoxResult.CTX_MB_RESULT_CANCEL);
				Assert.Equal(CtxMessageBoxButton.CTX_MB_BUTTON_CANCELOKALL, LastBox(host).Buttons);
				Assert.Equal(new[] { "Kiosk" }, StoredUserTemplates());
				ImportAnswering(host, CtxMessageBoxResult.CTX_MB_RESULT_OK);
				// OK adds a copy named Kiosk (2).
				Assert.Equal(new[] { "Kiosk", "Kiosk (2)" }, StoredUserTemplates());
				ImportAnswering(host, CtxMessageBoxResult.CTX_MB_RESULT_ALL);
				// All adds another file under the same name, so Kiosk appears twice.
				Assert.Equal(new[] { "Kiosk", "Kiosk", "Kiosk (2)" }, StoredUserTemplates());
			}
		}

		[Fact]
		public void ImportingOverABuiltInTemplateAddsItOnlyAfterOk()
		{
			using (var host = new TestHost())
			{
				host.Dialogs.FileName = Path.Combine(host.Root, "exported.gpt");
				host.Dialogs.Answers.Enqueue(true);
				// Exporting a built-in template makes the import collide with a read-only one.
				host.Container.Resolve<TemplateTasks>().ExportTemplate(BuiltIn("LowBandwidth"));

				ImportAnswering(host, CtxMessageBoxResult.CTX_MB_RESULT_CANCEL);
				// The built-in collision offers OkCancel, and Cancel adds nothing.
				Assert.Equal(CtxMessageBoxButton.OkCancel, LastBox(host).Buttons);
				Assert.Empty(StoredUserTemplates());

				ImportAnswering(host, CtxMessageBoxResult.CTX_MB_RESULT_OK);
				// The user copy is stored under the display name.
				Assert.Equal(new[] { "Low bandwidth" }, StoredUserTemplates());
				// It has only user settings, so the computer editor says why it is not listed.
				Assert.Equal(Obrotro.GroupPolicy.GpmcSnapin.Properties.Resources.Templates_ImportOtherPhaseGPEditMessage, LastBox(host).Text);
			}
		}

		[Fact]
		public void ImportingAnUnreadableFileShowsTheErrorAndAddsNothing()
		{
			using (var host = new TestHost())
			{
				host.Dialogs.FileName = Path.Combine(host.Root, "broken.gpt");
				// The file holds truncated XML.
				File.WriteAllText(host.Dialogs.FileName, "<ObrotroTemplate Name=");
				host.Dialogs.Answers.Enqueue(true);
				// These answers are for the open dialog and the error box.
				host.Dialogs.Answers.Enqueue(true);

				// The import still returns true after the error is shown.
				Assert.True(host.Container.Resolve<TemplateTasks>().ImportTemplate());

				Assert.Equal(CtxMessageBoxIcon.Error, LastBox(host).Icon);
				Assert.Contains("broken.gpt", LastBox(host).Text);
				Assert.Empty(StoredUserTemplates());
			}
		}

		[Fact]
		public void DeletingATemplateAsksFirstAndKeepsItAfterCancel()
		{
			using (var host = new TestHost())
			{
				var template = NewTemplate(host, "Kiosk", ("SessionIdleTimer", 45));
				var list = host.Container.Resolve<TemplatesListViewModel>();
				list.SelectedTemplate = template;

				// With no answer queued the box reports Cancel, and the template stays in the list
				// and on disk.
				list.DeleteTemplateCommand.Execute(null);
				Assert.Equal(CtxMessageBoxButton.OkCancel, LastBox(host).Buttons);
				Assert.Contains(template, list.Templates);
				Assert.Single(Directory.GetFiles(TemplateManager.TemplatesFolder));

				host.Dialogs.Answers.Enqueue(true);
				// Yes removes the template from the list, the folder and the stored scope.
				list.DeleteTemplateCommand.Execute(null);
				Assert.DoesNotContain(template, list.Templates);
				Assert.Empty(Directory.GetFiles(TemplateManager.TemplatesFolder));
				Assert.Empty(StoredUserTemplates());

				// A built-in one: not offered, and refused even after OK.
				list.SelectedTemplate = BuiltIn("HighSecurity");
				Assert.False(list.DeleteTemplateCommand.CanExecute(null));
				host.Dialogs.Answers.Enqueue(true);
				// DeleteTemplate returns false for a built-in template.
				Assert.False(host.Container.Resolve<TemplateTasks>().DeleteTemplate(BuiltIn("HighSecurity")));
				Assert.Contains(list.SelectedTemplate, TemplateManager.LoadTemplates().Templates);
			}
		}

		[Fact]
		public void ANewPolicyFromATemplateCarriesItsConfiguredSettings()
		{
			using (var host = new TestHost(Phase.User))
			{
				var template = BuiltIn("LowBandwidth");

				// The editor's container as TemplateTasks.CreatePolicy registers it before the WPF dialog.
				using (var child = host.Container.CreateChildContainer())
				{
					// The user-phase scope is resolved by its registration name userScope.
					child.RegisterInstance<IScope>(host.Container.Resolve<Scope>("userScope"));
					child.RegisterInstance(new PolicyEditorSetup { Mode = PolicyEditorMode.NewPolicyFromTemplate, FilterSet = template });
					using (var editor = child.Resolve<PolicyEditorViewModel>())
					{
						Assert.Equal(Configured(template), Configured(editor.FilterSet));
						Assert.Equal(template.Description, editor.FilterSet.Description);
						// The editor works on a copy that is not added to the scope.
						Assert.DoesNotContain(editor.FilterSet, host.Scope.FilterSets);
					}
				}
			}
		}

		[Fact]
		public void ComparingTemplatesMarksDifferencesAndCommonSettings()
		{
			using (var host = new TestHost())
			{
				var first = NewTemplate(host, "First", ("SessionIdleTimer", 60), ("ClipboardRedirection", false));
				var second = NewTemplate(host, "Second", ("SessionIdleTimer", 60), ("ClipboardRedirection", true), ("LogonMessage", "Hi"));
				var compare = host.Container.Resolve<TemplatesCompareViewModel>();

				// ShowDefaults adds a default column first, so each row has three cells.
				compare.Compare(new CompareChooseSetup { ShowDefaults = true, FilterSets = new FilterSetBase[] { first, second }.ToList() });

				// There is one row per setting configured in any template, and * marks rows whose
				// values differ.
				string Rows() => string.Join(", ", compare.Items.Select(r => r.Name + (r.IsDifferent ? " *" : string.Empty)));
				Assert.Equal("Client clipboard redirection *, Logon message *, Session idle timer interval (minutes)", Rows());
				Assert.True(compare.Items.All(r => r.ValueCells.Count == 3 && r.ValueCells[0].IsDefaultColumn));
				// Common means configured in every template. Logon message is only in Second.
				compare.ShowCommonSettingsCommand.Execute(null);
				Assert.Equal("Client clipboard redirection *, Session idle timer interval (minutes)", Rows());
				// Show all brings back the three rows.
				compare.ShowAllSettingsCommand.Execute(null);
				Assert.Equal(3, compare.Items.Count);
			}
		}

		[Fact]
		public void DeletingAComparedTemplateDropsOnlyItsColumn()
		{
			using (var host = new TestHost())
			{
				var first = NewTemplate(host, "First", ("SessionIdleTimer", 60));
				var second = NewTemplate(host, "Second", ("LogonMessage", "Hi"));
				var compare = host.Container.Resolve<TemplatesCompareViewModel>();
				compare.Compare(new CompareChooseSetup { FilterSets = new FilterSetBase[] { first, second, BuiltIn("HighSecurity") }.ToList() });

				compare.SelectedFilterSet = second;
				host.Dialogs.Answers.Enqueue(true);
				// Only Second's column goes, together with the row that only it had, and the
				// selection is cleared.
				compare.DeleteTemplateCommand.Execute(null);

				Assert.Equal(new FilterSetBase[] { first, BuiltIn("HighSecurity") }, compare.Columns);
				Assert.Null(compare.SelectedFilterSet);
				Assert.DoesNotContain(compare.Items, r => r.Name == "Logon message");
			}
		}
	}
}
