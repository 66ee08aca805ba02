/*
 * Matches sessions by client device name against a wildcard pattern held in FilterValue, turning
 * the pattern into an anchored regular expression.
 */
namespace Obrotro.GroupPolicy.DataModel.Filter
{
	using System;
	using Obrotro.GroupPolicy.DataModel.Properties;
	using System.Text.RegularExpressions;

	/// <summary>Sessions from client devices whose name matches FilterValue ("*" and "?" wildcards, case ignored).</summary>
	public sealed class ClientNameFilter : FilterBase, IMatchSessionFacts
	{
		public ClientNameFilter(PlainPropertyBag values, OptionalStringParameters defaults) : base(values, defaults)
		{
		}

		public bool Matches(SessionFacts facts)
		{
			if (facts == null)
			{
				throw new ArgumentNullException(nameof(facts));
			}

			var pattern = FilterValue?.Trim();
			// Escaping first keeps every other character literal; only the escaped "*" and "?"
			// become ".*" and ".", so "LAB-?" matches "lab-7" but not "lab-17". A blank pattern or
			// a null name matches nothing.
			return !string.IsNullOrEmpty(pattern) && facts.ClientName != null && Regex.IsMatch(facts.ClientName.Trim(),
				"^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$",
				RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline);
		}
	}

	public sealed class ClientNameFilterDefinition : FilterDefinition
	{
		internal ClientNameFilterDefinition() : base(typeof(ClientNameFilter))
		{
		}

		public override string LocalizedName => Resources.FilterKind_ClientName;

		public override FilterBase CreateFilter(PlainPropertyBag values) => new ClientNameFilter(values, null);
	}
}
