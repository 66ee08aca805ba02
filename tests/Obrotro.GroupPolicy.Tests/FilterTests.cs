/*
 * Tests the policy filters. Removal goes through a confirmation dialog, and one filter of each
 * kind must survive a save and reload unchanged. The tests also check what Matches returns against
 * SessionFacts for each kind, how user names are resolved through a directory, and how view models
 * write into their filters. TestHost supplies the container, the scope and scripted dialog
 * answers. The private helpers build filter sets and parameters and turn filters into comparable
 * strings. TestDirectory stands in for the directory and resolves a single account.
 */
namespace Obrotro.GroupPolicy.Tests
{
	using System;
	using System.Linq;
	using System.Net;
	using Obrotro.GroupPolicy.DataModel;
	using Obrotro.GroupPolicy.DataModel.Container;
	using Obrotro.GroupPolicy.DataModel.Filter;
	using Obrotro.GroupPolicy.GpmcSnapin.FilterEdits.ViewModel;
	using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
	using Obrotro.GroupPolicy.Utilities;
	using Unity;
	using Xunit;

	public class FilterTests
	{
		/// <summary>
		/// This is the SID that TestDirectory returns for its one account. The user filter tests
		/// compare against it.
		/// </summary>
		private const string AliceSid = "S-1-5-21-7-1104";

		// FilterEditorViewModel reads FilterEditorSetup, whose static table names the WPF edit views: Mono cannot load it.

		[Fact]
		public void RemoveFilterRemovesEveryNodeOfTheDefinitionAfterConfirmationAndNothingAfterCancel()
		{
			using (var host = new TestHost())
			{
				var set = Policy(host);
				var name = set.Filters.Add(Named(new ClientNameFilter(new PlainPropertyBag(), Value("WS-*")), "A"));
				// This filter shares its definition with the first one. Removing that definition
				// therefore takes both of them, and only the IP filter is left.
				set.Filters.Add(Named(new ClientNameFilter(new PlainPropertyBag(), Value("PC-*")), "B"));
				var ip = set.Filters.Add(Named(new ClientIpFilter(new PlainPropertyBag(), Value("10.1.2.3")), "C"));
				var tasks = host.Container.Resolve<PolicyTasks>();

				// The queued false answers the confirmation dialog. RemoveFilter then returns
				// false and all three filters stay.
				host.Dialogs.Answers.Enqueue(false);
				Assert.False(tasks.RemoveFilter(set, name.Definition));
				Assert.Equal(3, set.Filters.Count);

				host.Dialogs.Answers.Enqueue(true);
				Assert.True(tasks.RemoveFilter(set, name.Definition));
				Assert.Same(ip, Assert.Single(set.Filters));
			}
		}

		[Fact]
		public void AFilterOfEachKindKeepsItsValueModeAndEnabledStateThroughSaveAndReload()
		{
			using (var host = new TestHost())
			{
				var set = Policy(host);
				// The order of this array must follow FilterDefinitions.All, as the next assertion
				// checks type by type.
				var filters = new FilterBase[]
				{
					new AccessControlFilter(new PlainPropertyBag(), new AccessControlParameters { AccessGatewayFarm = "Farm1", AccessCondition = "Trusted" }),
					new BranchRepeaterFilter(new PlainPropertyBag()),
					new ClientIpFilter(new PlainPropertyBag(), Value("10.1.2.0/24")),
					new ClientNameFilter(new PlainPropertyBag(), Value("WS-*")),
					new DesktopGroupFilter(new PlainPropertyBag()) { Uuid = Guid.NewGuid(), AdminAddress = "ddc1.corp.com" },
					new DesktopKindFilter(new PlainPropertyBag(), new DesktopKindParameters { FilterValue = DesktopKind.SharedApp }),
					new DesktopTagFilter(new PlainPropertyBag()) { Uuid = Guid.NewGuid(), AdminAddress = "ddc1.corp.com" },
					new OrgUnitFilter(new PlainPropertyBag(), new OrgUnitParameters { DN = "OU=Sales,DC=corp,DC=com" }, new TestDirectory()),
					new ServerGroupFilter(new PlainPropertyBag(), Value("WorkerGroups/Sales/Web")),
					new UserFilter(new PlainPropertyBag(), Value(@"CORP\alice"), new TestDirectory())
				};
				Assert.Equal(FilterDefinitions.All.Select(d => d.FilterType), filters.Select(f => f.GetType()));
				for (var i = 0; i < filters.Length; i++)
				{
					filters[i].Name = "Filter" + i;
					// Mode cycles through the first four enum values. For example, filter 5 gets
					// (Mode)1.
					filters[i].Mode = (Mode)(i % 4);
					// Odd indices are enabled and even ones are disabled, so both states go
					// through the save.
					filters[i].Enabled = i % 2 == 1;
					set.Filters.Add(filters[i]);
				}

				host.Scope.Save();

				// The filter set is found again by name in the reloaded data, not through the
				// object held in memory.
				var reloaded = host.Reload().FilterSets.Single(s => s.Name == set.Name).Filters;
				// Describe flattens every stored field into one string. Anything lost or changed
				// by the save shows up as a mismatch.
				Assert.Equal(filters.Select(Describe), reloaded.Select(n => Describe((FilterBase)n.Filter)));
			}
		}

		[Theory]
		[InlineData("10.1.2.0/23", "10.1.3.255", true)]
		[InlineData("10.1.2.0/23", "10.1.4.0", false)]
		[InlineData("10.1.2.99 - 10.1.2.10", "10.1.2.50", true)]
		[InlineData("10.1.2.3", "::ffff:10.1.2.3", true)]
		[InlineData("fe80::/64", "fe80::1:2", true)]
		[InlineData("10.1.2", "10.1.0.2", false)]
		[InlineData("10.1.2.0/33", "10.1.2.0", false)]
		public void ClientIpMatchesAnAddressARangeOrABlock(string value, string client, bool matches)
		{
			var filter = new ClientIpFilter(new PlainPropertyBag(), Value(value));

			Assert.Equal(matches, filter.Matches(new SessionFacts { ClientAddress = IPAddress.Parse(client) }));
		}

		[Fact]
		public void ConnectionKindsMatchTheClientNameAndTheWayThrough()
		{
			// The pattern is compared without case. "WS-A1-Sales" matches because ? takes A, the 1
			// matches and * takes the rest. In "WS-1", ? uses up the 1, so the pattern's 1 is left
			// with nothing to match.
			var name = new ClientNameFilter(new PlainPropertyBag(), Value("ws-?1*"));
			Assert.True(name.Matches(new SessionFacts { ClientName = "WS-A1-Sales" }));
			Assert.False(name.Matches(new SessionFacts { ClientName = "WS-1" }));

			var gateway = new AccessControlFilter(new PlainPropertyBag(), new AccessControlParameters { AccessGatewayFarm = "Farm1", AccessCondition = "Trusted" });
			// Farm and condition are compared without case. One matching condition among several
			// is enough.
			Assert.True(gateway.Matches(new SessionFacts { ThroughAccessGateway = true, AccessGatewayFarm = "farm1", AccessConditions = { "Other", "trusted" } }));
			Assert.False(gateway.Matches(new SessionFacts { ThroughAccessGateway = true, AccessGatewayFarm = "Farm2", AccessConditions = { "Trusted" } }));
			// NoGateway matches only sessions that did not come through an access gateway,
			// whatever the farm.
			var direct = new AccessControlFilter(new PlainPropertyBag(), new AccessControlParameters { ConnectionType = AccessControlConnectionType.NoGateway });
			Assert.True(direct.Matches(new SessionFacts()));
			Assert.False(direct.Matches(new SessionFacts { ThroughAccessGateway = true, AccessGatewayFarm = "Farm1" }));

			var repeater = new BranchRepeaterFilter(new PlainPropertyBag());
			Assert.True(repeater.Matches(new SessionFacts { ThroughBranchRepeater = true }));
			Assert.False(repeater.Matches(new SessionFacts()));
		}

		[Fact]
		public void DeliveryKindsMatchTheDesktopAndTheServer()
		{
			var id = Guid.NewGuid();
			var group = new DesktopGroupFilter(new PlainPropertyBag()) { Uuid = id };
			Assert.True(group.Matches(new SessionFacts { DeliveryGroupId = id }));
			Assert.False(group.Matches(new SessionFacts { DeliveryGroupId = Guid.NewGuid() }));

			var tag = new DesktopTagFilter(new PlainPropertyBag()) { Uuid = id };
			Assert.True(tag.Matches(new SessionFacts { DesktopTagIds = { Guid.NewGuid(), id } }));
			Assert.False(tag.Matches(new SessionFacts { DesktopTagIds = { Guid.NewGuid() } }));

			var kind = new DesktopKindFilter(new PlainPropertyBag(), new DesktopKindParameters { FilterValue = DesktopKind.SharedApp });
			Assert.True(kind.Matches(new SessionFacts { DesktopKind = DesktopKind.SharedApp }));
			Assert.False(kind.Matches(new SessionFacts()));

			var workers = new ServerGroupFilter(new PlainPropertyBag(), Value("WorkerGroups/Sales/Web"));
			// The filter's path is expected to match the session's "web" by its last segment,
			// ignoring case. The longer name Web2 must not match.
			Assert.True(workers.Matches(new SessionFacts { WorkerGroups = { "All", "web" } }));
			Assert.False(workers.Matches(new SessionFacts { WorkerGroups = { "WorkerGroups/Sales/Web2" } }));
		}

		[Fact]
		public void DirectoryKindsMatchTheUserOrAGroupAndTheComputersUnit()
		{
			var user = new UserFilter(new PlainPropertyBag(), Value(@"CORP\alice"), new TestDirectory());
			// The user name differs, yet the account's SID in lowercase among the groups still
			// matches.
			Assert.True(user.Matches(new SessionFacts { UserName = @"CORP\bob", UserGroups = { AliceSid.ToLowerInvariant() } }));
			Assert.False(user.Matches(new SessionFacts { UserName = @"CORP\bob", UserSid = "S-1-5-21-7-1105" }));

			// An escaped comma is part of the unit's name, however it is written.
			var unit = new OrgUnitFilter(new PlainPropertyBag(), new OrgUnitParameters { DN = @"OU=Sales\2C EU,DC=corp,DC=com" }, new TestDirectory());
			// "\2C" and "\, " are expected to be the same escaped comma. The unit also matches
			// with different case and with the computer's CN in front of it.
			Assert.True(unit.Matches(new SessionFacts { ComputerOrgUnit = @"CN=PC1,ou=sales\, eu,DC=Corp,DC=com" }));
			// Two separate units, Sales and EU, are not the one unit named "Sales, EU".
			Assert.False(unit.Matches(new SessionFacts { ComputerOrgUnit = "CN=PC1,OU=Sales,OU=EU,DC=corp,DC=com" }));
		}

		[Fact]
		public void AStoredUserFilterTakesOnlyANameTheModelsDirectoryResolves()
		{
			// Filters that the definition creates without a directory of their own use the one set
			// here.
			GpoModelContainer.InitializeAdProxies(new TestDirectory());
			var definition = FilterDefinitions.All.OfType<UserFilterDefinition>().Single();
			var user = (UserFilter)definition.CreateFilter(new PlainPropertyBag());

			// The padding is trimmed from the name, and the SID is resolved when the value is set.
			user.FilterValue = @" corp\Alice ";
			Assert.Equal(AliceSid, user.Sid);

			// An unknown name throws, and the value and SID set before are kept.
			Assert.Throws<ArgumentException>(() => user.FilterValue = @"CORP\nobody");
			Assert.Equal(@"corp\Alice", user.FilterValue);
			Assert.Equal(AliceSid, user.Sid);
		}

		[Fact]
		public void EditViewModelsWithoutWpfWriteWhatTheyAreGivenIntoTheirFilter()
		{
			// The edit views (WPF) read Filter for a new filter and set it for a stored one; the test does both.
			var ip = new ClientIpFilterViewModel();
			// A new view model creates its own filter. Taking it before editing shows that later
			// edits go into that same object.
			var ipFilter = (ClientIpFilter)ip.Filter;
			ip.Range = "10.1.2.0-10.1.2.99";
			Assert.Equal("10.1.2.0-10.1.2.99", ipFilter.FilterValue);

			var name = new ClientNameFilterViewModel();
			var nameFilter = (ClientNameFilter)name.Filter;
			name.ClientName = "WS-*";
			Assert.Equal("WS-*", nameFilter.FilterValue);

			var access = new AccessControlFilterViewModel();
			var accessFilter = (AccessControlFilter)access.Filter;
			access.AccessGatewayFarm = "Farm1";
			access.AccessCondition = "Trusted";
			access.ConnectionType = AccessControlConnectionType.NoGateway;
			Assert.Equal("Farm1", accessFilter.AccessGatewayFarm);
			Assert.Equal("Trusted", accessFilter.AccessCondition);
			Assert.Equal(AccessControlConnectionType.NoGateway, accessFilter.ConnectionType);

			var stored = new DesktopKindFilter(new PlainPropertyBag(), new DesktopKindParameters { FilterValue = DesktopKind.SharedApp });
			// A stored filter is handed in through Filter, and the view model's setters then write
			// into it.
			var kind = new DesktopKindFilterViewModel { Filter = stored };
			kind.Kind = DesktopKind.Shared;
			Assert.Equal(DesktopKind.Shared, stored.Kind);
		}

		private static FilterSet Policy(TestHost host)
		{
			// The set is named and committed before any filter is added to it.
			var set = host.Scope.CreateFilterSet();
			set.Name = "Branch offices";
			set.Commit();
			return set;
		}

		private static OptionalStringParameters Value(string value)
		{
			return new OptionalStringParameters { FilterValue = value };
		}

		private static T Named<T>(T filter, string name) where T : FilterBase
		{
			filter.Name = name;
			return filter;
		}

		/// <summary>
		/// The join puts the type name, name, mode, enabled flag, FilterValue and every key=value
		/// pair of Values into one string.
		/// </summary>
		private static string Describe(FilterBase filter)
		{
			return string.Join("|", filter.GetType().Name, filter.Name, filter.Mode, filter.Enabled, filter.FilterValue,
				string.Join(";", filter.Values.Select(x => x.Key + "=" + x.Value)));
		}

		/// <summary>The directory: knows CORP\alice only.</summary>
		private sealed class TestDirectory : IAdProxies
		{
			public string ResolveAccount(string name)
			{
				// Only one account name resolves, compared without case. Any other name throws
				// ArgumentException, which the stored user filter test expects to reach the
				// caller.
				return string.Equals(name, @"CORP\alice", StringComparison.OrdinalIgnoreCase) ? AliceSid : throw new ArgumentException(name);
			}
		}
	}
}
