/*
 * Exercises the shared console helpers through their public calls only: property bag change
 * notifications, wizard page navigation, property sheet acceptance and the mapping of a node type
 * guid to a policy phase. Each test records callbacks into a list so that both which callbacks ran
 * and their order can be checked.
 */
namespace Obrotro.GroupPolicy.Tests
{
	using System;
	using System.Collections.Generic;
	using Obrotro.Console.Common;
	using Obrotro.GroupPolicy.ToStudioLib.PropertyEditors;
	using Obrotro.GroupPolicy.Utilities;
	using Xunit;

	public class CommonLibrariesTests
	{
		[Fact]
		public void PropertyBagNotifiesOnlyRealChangesAfterStoringThem()
		{
			var bag = new PropertyBag();
			var seen = new List<string>();
			// The handler reads the value back while handling the notification, so each logged
			// entry also shows that the new value was already stored when the event fired.
			bag.PropertyChanged += (s, e) => seen.Add(e.PropertyName + "=" + bag.Get<bool>(e.PropertyName));

			Assert.False(bag.Get<bool>("Enabled"));
			// The test expects no entry for this call: false equals the unset default, so it is no
			// change. The repeated true on the second line after it is likewise not logged.
			bag.Set("Enabled", false);
			bag.Set("Enabled", true);
			bag.Set("Enabled", true);

			// Two flags that set each other stop once nothing changes.
			bag.Set("B", true);
			// With this handler, setting A to true logs "A=True" and sets B to false. That logs
			// "B=False" and sets A to !false, which is true. A already holds true, so no event
			// fires and the loop ends.
			bag.PropertyChanged += (s, e) => bag.Set(e.PropertyName == "A" ? "B" : "A", !bag.Get<bool>(e.PropertyName));
			bag.Set("A", true);

			Assert.Equal(new[] { "Enabled=True", "B=True", "A=True", "B=False" }, seen);
		}

		private static WizardPage Page(string name, List<string> log, Func<WizardPage, bool> next = null)
		{
			// SelectedAction logs a page each time the wizard selects it, so the log shows the
			// order in which pages were visited.
			return new WizardPage { Name = name, NextFunc = next, SelectedAction = p => log.Add(p.Name) };
		}

		[Fact]
		public void WizardNextStaysOnRefusalAndSkipsUnselectablePages()
		{
			var log = new List<string>();
			var valid = false;
			// Identity's Next is refused for as long as valid is false.
			var identity = Page("Identity", log, p => valid);
			var customization = Page("Customization", log);
			customization.IsSelectable = false;
			var settings = Page("Settings", log);
			// Settings becomes selectable only through this update, and only once valid is true.
			settings.UpdateAction = p => p.IsSelectable = valid;
			var create = Page("Create", log);
			create.NextButton.IsEnabled = false;
			var failure = Page("Failure", log);
			var wizard = new Wizard();
			wizard.InitializePages(new[] { identity, customization, settings, create, failure });

			wizard.Start();
			// Next returns false and the wizard stays on Identity. Identity still appears only
			// once in the log, so a refused Next does not reselect the page.
			Assert.False(wizard.NextButton.Execute());
			Assert.Same(identity, wizard.CurrentPage);

			valid = true;
			// Customization is never selectable, so it is passed over and Settings comes next.
			wizard.NextButton.Execute();
			Assert.Same(settings, wizard.CurrentPage);
			Assert.Same(wizard, settings.Owner);

			wizard.NextButton.Execute();
			// Create's Next is disabled, yet executing it moves on, as a failed commit does.
			wizard.NextButton.Execute();
			Assert.Equal(new[] { "Identity", "Settings", "Create", "Failure" }, log);
		}

		[Fact]
		public void PropertySheetOkStopsAtTheFirstFailingPage()
		{
			var accepted = new List<string>();
			var sheet = new PropertySheet { AcceptFunc = s => { accepted.Add("sheet"); return true; } };
			sheet.InitializePages(new[]
			{
				new PropertySheetPage { Name = "Identity", AcceptFunc = p => { accepted.Add(p.Name); return false; } },
				new PropertySheetPage { Name = "Settings", AcceptFunc = p => { accepted.Add(p.Name); return true; } }
			});
			sheet.Start();

			Assert.False(sheet.OkButton.Execute());
			// Settings' AcceptFunc and the sheet's own AcceptFunc never ran once Identity returned
			// false.
			Assert.Equal(new[] { "Identity" }, accepted);
		}

		[Fact]
		public void PolicyScopeFollowsTheExtendedNodeType()
		{
			Assert.Equal(Phase.Computer, PolicyScopeResolver.ResolvePolicyScope(new Guid("8FC0B739-A0E1-11D1-A7D3-0000F87571E3")));
			Assert.Equal(Phase.User, PolicyScopeResolver.ResolvePolicyScope(new Guid("BEEE20C8-27BD-47e3-B315-4837E11C5B1A")));
			// A random guid stands for any node type that is not recognised.
			Assert.Equal(Phase.Unknown, PolicyScopeResolver.ResolvePolicyScope(Guid.NewGuid()));
		}
	}
}
