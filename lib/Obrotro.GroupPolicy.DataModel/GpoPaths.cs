/*
 * Builds the path of a GPO's policy file for one phase. A local GPO, or one with no directory
 * path, maps to the local Group Policy folder. Any other GPO has its directory path parsed into a
 * braced GUID and a dotted domain name, which give its SysVol folder. A non-blank root sends every
 * folder to a subfolder of that root instead.
 */
namespace Obrotro.GroupPolicy.DataModel
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Text.RegularExpressions;
	using Obrotro.GroupPolicy.DataModel.Logging;
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>
	/// Where a GPO's policy file lives: <c>&lt;GPO folder&gt;\Machine|User\ObrotroPolicies.xml</c>.
	/// </summary>
	internal static class GpoPaths
	{
		/// <summary>
		/// One name for both phases; the phase subfolder keeps them apart.
		/// </summary>
		internal const string FileName = "ObrotroPolicies.xml";

		/// <summary>
		/// A DC value holding a dot, slash, space or other sign fails here, and the whole path is
		/// rejected.
		/// </summary>
		private static readonly Regex DomainLabel = new Regex("^[A-Za-z0-9-]+$", RegexOptions.CultureInvariant);

		/// <param name="root">A local folder standing for every GPO's folder, or null for the real ones.</param>
		internal static string PolicyFile(GpoType type, string dsPath, Phase phase, string root)
		{
			// A blank root counts as none, so the real folders are used.
			root = string.IsNullOrWhiteSpace(root) ? null : root;
			// Every phase other than User maps to the Machine subfolder.
			return Path.Combine(GpoFolder(type, dsPath, root), phase == Phase.User ? "User" : "Machine", FileName);
		}

		private static string GpoFolder(GpoType type, string dsPath, string root)
		{
			// A domain GPO with a blank path falls back to the local folder and does not throw.
			if (type == GpoType.Local || string.IsNullOrWhiteSpace(dsPath))
			{
				if (type != GpoType.Local)
				{
					Log.Tracer.TraceWarning("A " + type + " GPO without a directory path: using the local GPO's folder.");
				}

				return root != null
					? Path.Combine(root, "Local")
					: Path.Combine(Environment.GetEnvironmentVariable("SystemRoot") ?? @"C:\Windows", "System32", "GroupPolicy");
			}

			// Throws ArgumentException for a path lacking a GUID CN or a valid DC.
			ParseDsPath(dsPath, out var guid, out var domain);
			// Example: guid {A1…}, domain corp.example.com gives
			// \\corp.example.com\SysVol\corp.example.com\Policies\{A1…}.
			return root != null
				? Path.Combine(root, guid)
				: Path.Combine(@"\\" + domain, "SysVol", domain, "Policies", guid);
		}

		/// <summary>
		/// <c>LDAP://[server/]…CN={GUID},CN=Policies,CN=System,DC=corp,DC=example,DC=com</c> →
		/// <c>{GUID}</c> and <c>corp.example.com</c>.
		/// </summary>
		private static void ParseDsPath(string dsPath, out string guid, out string domain)
		{
			var path = dsPath.Trim();
			var scheme = path.IndexOf("://", StringComparison.Ordinal);
			path = scheme < 0 ? path : path.Substring(scheme + 3);
			var slash = path.IndexOf('/');
			path = slash < 0 ? path : path.Substring(slash + 1);

			// Pieces without '=' are dropped; keys are upper-cased, so cn and CN both count.
			var parts = path.Split(',').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2)
				.Select(p => new { Key = p[0].Trim().ToUpperInvariant(), Value = p[1].Trim() }).ToList();
			// The first CN whose value parses as a GUID, braced or not; other CNs are skipped.
			var id = parts.Where(p => p.Key == "CN").Select(p => Guid.TryParse(p.Value, out var g) ? (Guid?)g : null)
				.FirstOrDefault(g => g != null);
			var labels = parts.Where(p => p.Key == "DC").Select(p => p.Value).ToList();
			if (id == null || labels.Count == 0 || !labels.All(l => DomainLabel.IsMatch(l)))
			{
				throw new ArgumentException("Not the directory path of a Group Policy object: " + dsPath, nameof(dsPath));
			}

			// Format B adds braces; upper-casing gives one spelling for each GUID.
			guid = id.Value.ToString("B").ToUpperInvariant();
			domain = string.Join(".", labels);
		}
	}
}
