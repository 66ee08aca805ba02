/*
 * Tests policy modeling. PolicyModeling.Run is run over XML policy documents and over saved GPOs,
 * with its HTML report. The modeling wizard view model is driven page by page through a dialog
 * host that answers, and the modeling list view model is checked together with its time-ago text.
 * The private helpers build policy XML as strings: Document wraps policies in a stream, Policy
 * wraps settings and filters, and Number, Boolean and Filter make the elements inside. Gpo saves a
 * real scope and returns its path.
 */
namespace Obrotro.GroupPolicy.Tests
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Management.Automation.StandIn;
	using System.Text;
	using Obrotro.Console.CommonControls.DialogHost;
	using Obrotro.GroupPolicy.DataModel;
	using Obrotro.GroupPolicy.DataModel.Filter;
	using Obrotro.GroupPolicy.GpmcSnapin;
	using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
	using Obrotro.GroupPolicy.ToStudioLib;
	using Obrotro.GroupPolicy.ToStudioLib.PropertyEditors;
	using Obrotro.GroupPolicy.Utilities;
	using Unity;
	using Xunit;

	public class ModelingTests
	{
		/// <summary>
		/// This is the tag uuid that the description file names "Finance" and that a user policy
		/// filters on.
		/// </summary>
		private const string Finance = "0c9e7f12-3a4b-4c5d-8e6f-7a8b9c0d1e03";

		[Fact]
		public void ModelingAppliesMatchingEnabledPoliciesHigherPriorityFirstAndADenyElementExcludes()
		{
			var context = new ModelingScopeContext
			{
				MachinePolicyDocument = Document(
					Policy("Switched off", 1, Number("SessionIdleTimer", 5) + Filter("ClientNameFilter", "Permit", "*"), enabled: false),
					Policy("Laptops", 2, Number("SessionBandwidthLimit", 1) + Filter("ClientNameFilter", "Permit", "LAPTOP-*")),
					Policy("Workstations", 3, Number("SessionIdleTimer", 30) + Filter("ClientNameFilter", "Permit", "WS-*")),
					Policy("Not WS-01", 4, Boolean("SessionReliabilityConnections", false) + Filter("ClientNameFilter", "Permit", "*") + Filter("ClientNameFilter", "Deny", "WS-01")),
					Policy("Everyone", 5, Number("SessionIdleTimer", 60) + Number("SessionBandwidthLimit", 500) + Filter("ClientNameFilter", "Permit", "*")),
					Policy("Unfiltered", 6, Number("SessionIdleTimer", 90) + Number("SessionBandwidthLimit", 100), unfiltered: true))
			};

			// Traced for WS-01: "Switched off" is disabled. "Laptops" fails LAPTOP-*.
			// "Workstations" passes WS-*. "Not WS-01" passes * but is excluded by its Deny.
			// "Everyone" passes. "Unfiltered" applies without filters.
			var result = PolicyModeling.Run(context, Phase.Computer, "WS-01", new SessionFacts { ClientName = "WS-01" });

			// The applied policies are expected in ascending priority number.
			Assert.Equal(new[] { "Workstations", "Everyone", "Unfiltered" }, result.AppliedPolicies.Select(p => p.Name));
			// SessionIdleTimer is set by priorities 3, 5 and 6 (30, 60 and 90), and the expected
			// winner is 30 from priority 3. SessionBandwidthLimit is set by 5 and 6 (500 and 100),
			// and 500 is expected. OrderBy keeps the comparison independent of the order of the
			// settings.
			Assert.Equal(new[] { "SessionBandwidthLimit=500 (Everyone)", "SessionIdleTimer=30 (Workstations)" },
				result.Settings.Select(s => s.Setting.Definition.Name + "=" + s.Setting.Summary + " (" + s.Policy.Name + ")").OrderBy(x => x));

			// The same document for another client: only the Deny element kept that policy out.
			var other = PolicyModeling.Run(context, Phase.Computer, "WS-02", new SessionFacts { ClientName = "WS-02" });
			// WS-02 passes Permit * and is not named by the Deny, so the policy applies.
			Assert.Contains("Not WS-01", other.AppliedPolicies.Select(p => p.Name));

			var report = PolicyModeling.Report(DateTime.Now, result);
			Assert.Contains("<td>Workstations</td>", report);
			Assert.Contains("<td>Everyone</td>", report);
			// A settings row is expected to show the setting's display name, its value and the
			// policy it came from.
			Assert.Contains("<td>Session idle timer interval (minutes)</td><td>30</td><td>Workstations</td>", report);
			Assert.Contains("<td>500</td>", report);
			Assert.DoesNotContain("Laptops", report);
			Assert.DoesNotContain("Switched off", report);
			// Policies that were not applied must not appear anywhere in the report.
			Assert.DoesNotContain("Not WS-01", report);
		}

		[Fact]
		public void TheSavedPoliciesOfGposMakeOneDocumentWhereTheLastAppliedGpoWins()
		{
			using (new TestHost())
			{
				// Both GPOs set SessionIdleTimer, the first to 60 and the second to 30.
				var gpos = new[] { Gpo(Guid.NewGuid(), 60), Gpo(Guid.NewGuid(), 30) };

				var result = PolicyModeling.Run(ModelingScopeContext.FromGpos(gpos, null), Phase.Computer, "WS-01", new SessionFacts());

				Assert.Equal(2, result.AppliedPolicies.Count);
				// Only one setting is left after merging, and its value 30 comes from the later
				// GPO.
				Assert.Equal("30", Assert.Single(result.Settings).Setting.Summary);
				// Gpo saves its scope for Phase.Computer, so a user-phase run applies none of the
				// policies.
				Assert.Empty(PolicyModeling.Run(ModelingScopeContext.FromGpos(gpos, null), Phase.User, "alice", new SessionFacts()).AppliedPolicies);
			}
		}

		[Fact]
		public void TheWizardGivenItsAnswersPageByPageRunsTheModelingAndExposesTheResults()
		{
			var description = Path.GetTempFileName();
			// The description file describes server DDC1 with one delivery group and two tags,
			// which the wizard lists once ControllerAddress is DDC1.
			File.WriteAllText(description, "<servers><server name='DDC1'><deliveryGroup uuid='3f2a1c64-8d0e-4b7a-9c1e-5a6b7c8d9e01' name='Sales Desktops' />"
				+ "<tag uuid='" + Finance + "' name='Finance' /><tag uuid='5d6e7f80-9a1b-4c2d-9e3f-4a5b6c7d8e04' name='Kiosk' /></server></servers>");
			// DescriptionFile is static. It is reset in finally so that it does not leak into
			// other tests.
			StandInDescription.DescriptionFile = description;
			try
			{
				var dialogs = new AnsweringDialogHost();
				var viewModel = Wizard(dialogs, out var accepted);
				var wizard = viewModel.Wizard;
				Assert.Equal("Welcome", wizard.CurrentPage.Name);
				wizard.NextButton.Execute();
				Assert.Equal("DomainController", wizard.CurrentPage.Name);
				wizard.NextButton.Execute();

				// Neither a user nor a computer: the page stays.
				Assert.False(((WizardPage)wizard.CurrentPage).NextButton.IsEnabled);
				// Executing Next with nothing selected leaves the wizard on UserAndComputer.
				wizard.NextButton.Execute();
				Assert.Equal("UserAndComputer", wizard.CurrentPage.Name);
				viewModel.SelectedUser = @"CORP\alice";
				viewModel.SelectedComputer = "WS-01";
				Assert.True(((WizardPage)wizard.CurrentPage).NextButton.IsEnabled);
				wizard.NextButton.Execute();

				Assert.Equal("UserSecurityGroups", wizard.CurrentPage.Name);
				// The groups are given one per line, separated by CRLF.
				viewModel.UserSecurityGroups = "CORP\\Sales\r\nCORP\\Staff";
				wizard.NextButton.Execute();

				Assert.Equal("FilterEvidence", wizard.CurrentPage.Name);
				viewModel.ClientName = "WS-01";
				// A host name in the IP field makes Next refuse, and a message box is shown, as
				// the asserts after it check.
				viewModel.ClientIPAddress = "WS-01";
				wizard.NextButton.Execute();
				Assert.Equal("FilterEvidence", wizard.CurrentPage.Name);
				Assert.IsType<CtxMessageBox>(dialogs.Shown.Last());
				viewModel.ClientIPAddress = "10.0.0.5";
				viewModel.ControllerAddress = "DDC1";
				// Both tags from the description file are expected, in this order.
				Assert.Equal(new[] { "Finance", "Kiosk" }, viewModel.DesktopTags.Select(t => t.Name));
				viewModel.DesktopTags.First(t => t.Name == "Finance").IsChecked = true;
				viewModel.SelectedDesktopGroup = viewModel.DesktopGroups.Single();
				wizard.NextButton.Execute();

				Assert.Equal("Summary", wizard.CurrentPage.Name);
				Assert.Contains(viewModel.SummaryItems, i => i.Value == "Finance");
				// Finish on the summary page runs the modeling and moves on to Results.
				wizard.FinishButton.Execute();

				Assert.Equal("Results", wizard.CurrentPage.Name);
				Assert.Null(viewModel.Exception);
				Assert.Equal(new[] { "Sales clients", "Unfiltered" }, viewModel.ComputerResult.AppliedPolicies.Select(p => p.Name));
				// "Finance staff" needs the Finance tag and CORP\Sales, and both were given.
				// "Other groups" needs CORP\Other, which is not among the entered groups.
				Assert.Equal(new[] { "Finance staff" }, viewModel.UserResult.AppliedPolicies.Select(p => p.Name));
				Assert.Contains("Sales clients", viewModel.ModelingHtmlComputerResults);
				Assert.Contains("Finance staff", viewModel.ModelingHtmlUserResults);
				// The per-phase HTML is kept separate, while ModelingHtmlResults holds both
				// phases.
				Assert.DoesNotContain("Finance staff", viewModel.ModelingHtmlComputerResults);
				Assert.Contains("Sales clients", viewModel.ModelingHtmlResults);
				Assert.Contains("Finance staff", viewModel.ModelingHtmlResults);
				Assert.Equal(@"CORP\alice on WS-01", viewModel.ResultNodeName);
				Assert.Equal(@"CORP\alice", viewModel.SelectedUser);
				Assert.Equal("WS-01", viewModel.SelectedComputer);
				Assert.True(DateTime.Now - viewModel.GeneratedTime < TimeSpan.FromMinutes(1));

				// The first Finish only ran the modeling. Accept is raised by the Finish executed
				// on the Results page.
				Assert.False(accepted());
				wizard.FinishButton.Execute();
				Assert.True(accepted());
			}
			finally
			{
				StandInDescription.DescriptionFile = null;
				File.Delete(description);
			}
		}

		[Fact]
		public void TheModelingListDeletesTheSelectedReportAndKeepsTheRestSorted()
		{
			var container = new UnityContainer();
			container.RegisterInstance(new HostResources());
			var list = container.Resolve<ModelingListViewModel>();
			// The list's only adder opens the WPF wizard: the reports are put in as it would leave them.
			typeof(ModelingListViewModel).GetProperty(nameof(ModelingListViewModel.ModelingReports))
				.SetValue(list, new[] { "Charlie", "Alpha", "Bravo" }.Select(n => Item(n, DateTime.Now)).ToList());
			// With no report selected, delete is disabled.
			Assert.False(list.DeleteCommand.CanExecute(null));

			list.SelectedReport = list.ModelingReports.First(r => r.Name == "Alpha");
			Assert.True(list.DeleteCommand.CanExecute(null));
			list.DeleteCommand.Execute(null);

			Assert.Equal(new[] { "Bravo", "Charlie" }, list.ModelingReports.Select(r => r.Name));
			// The selection is cleared after the delete, which disables the command again.
			Assert.Null(list.SelectedReport);
			Assert.False(list.DeleteCommand.CanExecute(null));
		}

		[Fact]
		public void InTheStudioTheModelingListPublishesItsCommandsAndTellsTheHostOfEachSelection()
		{
			var container = new UnityContainer();
			var resources = new HostResources { IsRunningInStudio = true, IsRunningInMmcStudio = true };
			container.RegisterInstance(resources);
			var selections = 0;
			// This is a named Action registration that the view model calls on each selection
			// change, counted here.
			container.RegisterInstance<Action>("UpdateSelection", () => selections++);
			var list = container.Resolve<ModelingListViewModel>();

			Assert.Same(list.LaunchModelingWizardCommand, resources.CommandDictionary["LaunchModelingWizard"]);
			Assert.Same(list.ViewReportCommand, resources.CommandDictionary["ViewModelingReport"]);
			Assert.Same(list.DeleteCommand, resources.CommandDictionary["DeleteModelingReport"]);
			var selectedName = (Func<string>)resources.CommandDictionary["SelectedReportName"];
			// With nothing selected, the published name function returns an empty string, not
			// null.
			Assert.Equal(string.Empty, selectedName());

			list.SelectedReport = Item("Alpha", DateTime.Now);
			Assert.Equal(1, selections);
			Assert.Equal("Alpha", selectedName());
		}

		[Fact]
		public void AReportsTimeAgoTextPicksMinutesHoursDaysAndTheDateAtItsThresholds()
		{
			Func<TimeSpan, string> ago = span => Item("Report", DateTime.Now - span).LastRefreshedAsString;

			// A generated time one hour in the future reads as "0 minutes", not as a negative
			// count.
			Assert.Equal("0 minutes", Item("Report", DateTime.Now.AddHours(1)).LastRefreshedAsString);
			// The thresholds as traced: 90 seconds rounds down to a singular "1 minute". Under an
			// hour is counted in minutes, under a day in hours, and under seven days in days.
			Assert.Equal("1 minute", ago(TimeSpan.FromSeconds(90)));
			Assert.Equal("59 minutes", ago(new TimeSpan(0, 59, 30)));
			Assert.Equal("1 hour", ago(new TimeSpan(1, 0, 30)));
			Assert.Equal("23 hours", ago(new TimeSpan(23, 59, 0)));
			Assert.Equal("1 day", ago(new TimeSpan(1, 0, 1, 0)));
			Assert.Equal("6 days", ago(new TimeSpan(6, 23, 0, 0)));
			var week = DateTime.Now - new TimeSpan(7, 0, 1, 0);
			// Seven days and one minute ago falls past the day threshold and shows the short date.
			Assert.Equal(week.ToShortDateString(), Item("Report", week).LastRefreshedAsString);
		}

		private static ModelingItemViewModel Item(string name, DateTime generated)
		{
			// Only the name and the generated time vary. The user, the computer and the HTML are
			// fixed.
			return new ModelingItemViewModel(new ModelingListModel(name, @"CORP\alice", "WS-01", "<html>user</html>", "<html>computer</html>", generated));
		}

		/// <summary>A wizard over handed-in documents, in a container as ModelingWizard sets one up.</summary>
		private static ModelingWizardViewModel Wizard(AnsweringDialogHost dialogs, out Func<bool> accepted)
		{
			var container = new UnityContainer();
			container.RegisterInstance<IDialogHost>(dialogs);
			// The computer policies match on client IP, client name and a desktop tag. The user
			// policies match on a desktop tag and user groups.
			container.RegisterInstance(new ModelingScopeContext
			{
				MachinePolicyDocument = Document(
					Policy("Sales clients", 1, Number("SessionIdleTimer", 30) + Filter("ClientIpFilter", "Permit", "10.0.0.0/8") + Filter("ClientNameFilter", "Permit", "WS-*")),
					Policy("Kiosks", 2, Number("SessionIdleTimer", 5) + Filter("DesktopTagFilter", "Permit", "5d6e7f80-9a1b-4c2d-9e3f-4a5b6c7d8e04", "Uuid")),
					Policy("Unfiltered", 3, Number("SessionBandwidthLimit", 100), unfiltered: true)),
				UserPolicyDocument = Document(
					Policy("Finance staff", 1, Boolean("ClipboardRedirection", false) + Filter("DesktopTagFilter", "Permit", Finance, "Uuid") + Filter("UserFilter", "Permit", @"CORP\Sales")),
					Policy("Other groups", 2, Boolean("ClipboardRedirection", true) + Filter("UserFilter", "Permit", @"CORP\Other")))
			});
			var viewModel = container.Resolve<ModelingWizardViewModel>();
			var accept = false;
			// The Accept flag is read through a closure, so the test can check it before and after
			// the final Finish.
			viewModel.Accept += (s, e) => accept = true;
			accepted = () => accept;
			return viewModel;
		}

		private static string Gpo(Guid id, int idleMinutes)
		{
			var path = "LDAP://CN={" + id + "},CN=Policies,CN=System,DC=corp,DC=test";
			var scope = new Scope(GpoType.ActiveDirectory, path, Phase.Computer);
			// Single expects the new scope to have exactly one filter set, whose SessionIdleTimer
			// setting is enabled and given the value.
			var setting = scope.FilterSets.Single().Settings["SessionIdleTimer"];
			setting.SettingState = State.Enabled;
			((NumberSettingValue)setting.DataObject).Value = idleMinutes;
			scope.Save();
			return path;
		}

		private static MemoryStream Document(params string[] policies)
		{
			// The policies are wrapped in one root element and read as a UTF-8 stream.
			return new MemoryStream(Encoding.UTF8.GetBytes("<ObrotroPolicies>" + string.Concat(policies) + "</ObrotroPolicies>"));
		}

		private static string Policy(string name, int priority, string content, bool enabled = true, bool unfiltered = false)
		{
			return "<Policy Name='" + name + "' Priority='" + priority + "' Enabled='" + (enabled ? "true" : "false")
				+ "' Unfiltered='" + (unfiltered ? "true" : "false") + "'>" + content + "</Policy>";
		}

		private static string Number(string setting, int value)
		{
			return "<Setting Name='" + setting + "' State='Enabled'><Number Value='" + value + "' /></Setting>";
		}

		private static string Boolean(string setting, bool value)
		{
			return "<Setting Name='" + setting + "' State='Enabled'><Boolean Value='" + (value ? "true" : "false") + "' /></Setting>";
		}

		private static string Filter(string kind, string mode, string value, string key = "FilterValue")
		{
			// The name joins kind and mode, so a Permit and a Deny of the same kind get different
			// names within one policy. Tag filters pass the Uuid key in place of the default
			// FilterValue.
			return "<Filter Kind='" + kind + "' Name='" + kind + mode + "' Mode='" + mode + "' Enabled='true'><Value Key='" + key + "'>" + value + "</Value></Filter>";
		}
	}
}
