namespace Obrotro.GroupPolicy.GpmcSnapin
{
	using System;
	using System.Collections.Generic;
	using System.DirectoryServices;
	using System.DirectoryServices.ActiveDirectory;
	using System.Globalization;
	using System.Linq;
	using System.Text;
	using System.Text.RegularExpressions;
	using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>
	/// What Active Directory answers for modeling: the domain's controllers, where an account sits and
	/// which GPOs apply to it. It needs a domain-joined Windows machine; the modeling itself reads the
	/// documents these GPOs' saved policies make (ModelingScopeContext.FromGpos).
	/// </summary>
	public class ModelingDirectory
	{
		// One link of a container's gPLink: [LDAP://cn={GUID},cn=policies,cn=system,DC=…;options]
		private static readonly Regex GpLink = new Regex(@"\[(?<path>LDAP://[^;\]]+);(?<options>\d+)\]", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

		// Link options, the container's gPOptions and the GPO's flags.
		private const int LinkDisabled = 1, LinkEnforced = 2, BlockInheritance = 1, UserPartDisabled = 1, ComputerPartDisabled = 2;

		/// <summary>The controllers of the domain this machine belongs to, with their sites.</summary>
		public IList<DomainCtrlInfo> DomainControllers()
		{
			var controllers = new List<DomainCtrlInfo>();
			using (var domain = Domain.GetCurrentDomain())
			{
				foreach (DomainController controller in domain.FindAllDomainControllers())
				{
					using (controller)
					{
						controllers.Add(new DomainCtrlInfo(controller.Name, controller.SiteName));
					}
				}
			}

			return controllers.OrderBy(c => c.Name, StringComparer.OrdinalIgnoreCase).ToList();
		}

		/// <summary>
		/// The distinguished name of a user or computer account ("DOMAIN\name" or "name"), asked of
		/// <paramref name="domainController"/> (null: any); null when the directory has no such account.
		/// </summary>
		public string FindAccount(string domainController, string account, bool computer)
		{
			var name = account.Substring(account.IndexOf('\\') + 1).Trim();
			if (computer && !name.EndsWith("$", StringComparison.Ordinal))
			{
				name += "$";
			}

			using (var rootDse = new DirectoryEntry(Prefix(domainController) + "RootDSE"))
			using (var root = new DirectoryEntry(Prefix(domainController) + (string)rootDse.Properties["defaultNamingContext"].Value))
			using (var searcher = new DirectorySearcher(root, "(&(objectCategory=" + (computer ? "computer" : "person") + ")(sAMAccountName=" + Escape(name) + "))", new[] { "distinguishedName" }))
			{
				var found = searcher.FindOne();
				return found == null ? null : (string)found.Properties["distinguishedName"][0];
			}
		}

		/// <summary>
		/// The directory paths of the GPOs whose <paramref name="phase"/> part applies to the object or
		/// container at <paramref name="distinguishedName"/>, in the order they are applied (the last one
		/// wins): the links of the domain and of each organisational unit down to the object, lowest
		/// precedence first (a gPLink lists its links so), a unit that blocks inheritance dropping the links
		/// above it, then the enforced links from the nearest unit up to the domain. Disabled links and GPOs
		/// whose part is disabled are left out. Site links, security filtering and WMI filters are not read.
		/// </summary>
		public IList<string> AppliedGpos(string domainController, string distinguishedName, Phase phase)
		{
			var applied = new List<string>();
			var enforced = new List<string>();
			foreach (var container in Containers(distinguishedName))
			{
				using (var entry = new DirectoryEntry(Prefix(domainController) + container))
				{
					if (Number(entry.Properties["gPOptions"].Value) == BlockInheritance)
					{
						applied.Clear();
					}

					var links = GpLink.Matches(entry.Properties["gPLink"].Value as string ?? string.Empty).Cast<Match>()
						.Select(m => new { Path = m.Groups["path"].Value, Options = int.Parse(m.Groups["options"].Value, CultureInfo.InvariantCulture) })
						.Where(l => (l.Options & LinkDisabled) == 0)
						.ToList();
					applied.AddRange(links.Where(l => (l.Options & LinkEnforced) == 0).Select(l => l.Path));
					enforced.InsertRange(0, links.Where(l => (l.Options & LinkEnforced) != 0).Select(l => l.Path));
				}
			}

			var disabled = phase == Phase.Computer ? ComputerPartDisabled : UserPartDisabled;
			return applied.Concat(enforced)
				.Reverse().Distinct(StringComparer.OrdinalIgnoreCase).Reverse()
				.Where(gpo =>
				{
					using (var entry = new DirectoryEntry(Prefix(domainController) + gpo.Substring(gpo.IndexOf("://", StringComparison.Ordinal) + 3)))
					{
						return (Number(entry.Properties["flags"].Value) & disabled) == 0;
					}
				})
				.ToList();
		}

		private static string Prefix(string domainController)
		{
			return "LDAP://" + (string.IsNullOrWhiteSpace(domainController) ? string.Empty : domainController.Trim() + "/");
		}

		/// <summary>The domain, then the organisational units down to the object (the object too when it is a unit).</summary>
		private static IEnumerable<string> Containers(string distinguishedName)
		{
			var parts = Regex.Split(distinguishedName.Trim(), @"(?<!\\),");
			var domain = parts.Length;
			while (domain > 0 && parts[domain - 1].TrimStart().StartsWith("DC=", StringComparison.OrdinalIgnoreCase))
			{
				domain--;
			}

			yield return string.Join(",", parts.Skip(domain));
			for (var i = domain - 1; i >= 0; i--)
			{
				if (parts[i].TrimStart().StartsWith("OU=", StringComparison.OrdinalIgnoreCase))
				{
					yield return string.Join(",", parts.Skip(i));
				}
			}
		}

		private static int Number(object value)
		{
			return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		// RFC 4515 escapes for a value in a search filter.
		private static string Escape(string value)
		{
			var escaped = new StringBuilder();
			foreach (var c in value)
			{
				escaped.Append(c == '*' || c == '(' || c == ')' || c == '\\' || c == '\0' ? "\\" + ((int)c).ToString("x2", CultureInfo.InvariantCulture) : c.ToString());
			}

			return escaped.ToString();
		}
	}
}
