namespace Obrotro.GroupPolicy.DataModel
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Globalization;
	using System.Linq;
	using System.Net;
	using System.Text;
	using Obrotro.GroupPolicy.DataModel.Filter;
	using Obrotro.GroupPolicy.DataModel.Logging;
	using Obrotro.GroupPolicy.DataModel.Properties;
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>
	/// Works out which policies of a policy document one session receives, the settings that result,
	/// and the HTML report of both.
	/// </summary>
	public static class PolicyModeling
	{
		/// <summary>
		/// Models one phase from its document in <paramref name="context"/> (none: no policy applies). A
		/// policy applies when it is enabled and is the unfiltered one, or when none of its enabled Deny
		/// elements matches the facts and, for every filter kind among its other enabled elements, one of
		/// them matches (a filtered policy without such elements applies to nobody). The applied policies
		/// are applied from the lowest priority to the highest, so the higher one wins each setting.
		/// </summary>
		public static ModelingResult Run(ModelingScopeContext context, Phase phase, string subject, SessionFacts facts)
		{
			if (context == null)
			{
				throw new ArgumentNullException(nameof(context));
			}

			if (facts == null)
			{
				throw new ArgumentNullException(nameof(facts));
			}

			if (context.IsBinaryFormat)
			{
				throw new NotSupportedException(Resources.ModelingBinaryDocument);
			}

			var document = phase == Phase.Computer ? context.MachinePolicyDocument : context.UserPolicyDocument;
			IList<FilterSet> policies = new FilterSet[0];
			if (document != null)
			{
				// From the start, so that a second run reads the whole document again.
				if (document.CanSeek)
				{
					document.Position = 0;
				}

				policies = Scope.Read(document, phase);
			}

			var applied = policies.Where(p => Applies(p, facts)).ToList();
			var settings = new Dictionary<string, ModeledSetting>();
			foreach (var policy in Enumerable.Reverse(applied))
			{
				foreach (var setting in policy.Settings.Values.Where(s => s.IsConfigured))
				{
					settings[setting.Definition.Name] = new ModeledSetting(setting, policy);
				}
			}

			Log.Tracer.TraceInformation("Modeled " + phase + " for " + subject + ": " + applied.Count + " of " + policies.Count + " policies apply.");
			return new ModelingResult(phase, subject, applied, settings.Values
				.OrderBy(s => s.Setting.Definition.Category, StringComparer.OrdinalIgnoreCase)
				.ThenBy(s => s.Setting.Definition.DisplayName, StringComparer.CurrentCultureIgnoreCase)
				.ToList());
		}

		/// <summary>
		/// One HTML page with a section per result: the applied policies, then each resulting setting with
		/// its value and the policy it comes from.
		/// </summary>
		public static string Report(DateTime generated, params ModelingResult[] results)
		{
			var html = new StringBuilder("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>")
				.Append(Encode(Resources.ModelingReport_Title))
				.Append("</title><style>body{font-family:'Segoe UI',sans-serif;font-size:9pt}table{border-collapse:collapse;margin-bottom:12pt}")
				.Append("th,td{border:1px solid #ccc;padding:2pt 6pt;text-align:left}</style></head><body><p>")
				.Append(Encode(Resources.ModelingReport_Generated(generated)))
				.Append("</p>");
			foreach (var result in results)
			{
				Heading(html, "h1", result.Phase == Phase.Computer ? Resources.ModelingReport_ComputerHeading(result.Subject) : Resources.ModelingReport_UserHeading(result.Subject));
				Heading(html, "h2", Resources.ModelingReport_AppliedPolicies);
				Table(html, new[] { Resources.ModelingReport_PriorityColumn, Resources.ModelingReport_PolicyColumn },
					result.AppliedPolicies.Select(p => new[] { p.Priority.ToString(CultureInfo.CurrentCulture), p.Name }),
					Resources.ModelingReport_NoPolicies);
				Heading(html, "h2", Resources.ModelingReport_Settings);
				Table(html, new[] { Resources.ModelingReport_SettingColumn, Resources.ModelingReport_ValueColumn, Resources.ModelingReport_PolicyColumn },
					result.Settings.Select(s => new[] { s.Setting.Definition.DisplayName, s.Setting.Summary, s.Policy.Name }),
					Resources.ModelingReport_NoSettings);
			}

			return html.Append("</body></html>").ToString();
		}

		private static bool Applies(FilterSet policy, SessionFacts facts)
		{
			if (!policy.Enabled)
			{
				return false;
			}

			if (policy.IsUnfiltered)
			{
				return true;
			}

			var elements = policy.Filters.Where(n => n.Filter.Enabled).ToList();
			if (elements.Any(n => n.Filter.Mode == Mode.Deny && Matches(n, facts)))
			{
				return false;
			}

			var permits = elements.Where(n => n.Filter.Mode != Mode.Deny).ToList();
			return permits.Count != 0 && permits.GroupBy(n => n.Definition).All(kind => kind.Any(n => Matches(n, facts)));
		}

		// A filter of a kind that cannot tell matches nothing.
		private static bool Matches(FilterNode node, SessionFacts facts)
		{
			return node.Filter is IMatchSessionFacts filter && filter.Matches(facts);
		}

		private static void Heading(StringBuilder html, string tag, string text)
		{
			html.Append('<').Append(tag).Append('>').Append(Encode(text)).Append("</").Append(tag).Append('>');
		}

		private static void Table(StringBuilder html, string[] columns, IEnumerable<string[]> rows, string none)
		{
			var list = rows.ToList();
			if (list.Count == 0)
			{
				html.Append("<p>").Append(Encode(none)).Append("</p>");
				return;
			}

			html.Append("<table><tr>");
			foreach (var column in columns)
			{
				html.Append("<th>").Append(Encode(column)).Append("</th>");
			}

			html.Append("</tr>");
			foreach (var row in list)
			{
				html.Append("<tr>");
				foreach (var cell in row)
				{
					html.Append("<td>").Append(Encode(cell)).Append("</td>");
				}

				html.Append("</tr>");
			}

			html.Append("</table>");
		}

		private static string Encode(string text) => WebUtility.HtmlEncode(text ?? string.Empty);
	}

	/// <summary>
	/// What one phase of a modeling run gives: the policies the session receives and the settings that
	/// result.
	/// </summary>
	public sealed class ModelingResult
	{
		internal ModelingResult(Phase phase, string subject, IList<FilterSet> appliedPolicies, IList<ModeledSetting> settings)
		{
			Phase = phase;
			Subject = subject;
			AppliedPolicies = new ReadOnlyCollection<FilterSet>(appliedPolicies);
			Settings = new ReadOnlyCollection<ModeledSetting>(settings);
		}

		public Phase Phase { get; }

		/// <summary>The computer or user modeled.</summary>
		public string Subject { get; }

		/// <summary>The policies that apply, in priority order (the highest first).</summary>
		public ReadOnlyCollection<FilterSet> AppliedPolicies { get; }

		/// <summary>Each setting an applied policy configures, once, by category and name.</summary>
		public ReadOnlyCollection<ModeledSetting> Settings { get; }
	}

	/// <summary>
	/// A resulting setting: the instance of the highest-priority applied policy that configures it.
	/// </summary>
	public sealed class ModeledSetting
	{
		internal ModeledSetting(SettingInstance setting, FilterSet policy)
		{
			Setting = setting;
			Policy = policy;
		}

		public SettingInstance Setting { get; }

		public FilterSet Policy { get; }
	}
}
