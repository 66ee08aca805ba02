namespace Obrotro.GroupPolicy.DataModel.Filter
{
	using System;
	using Obrotro.GroupPolicy.DataModel.Properties;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Text;
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>A new organisational-unit filter's unit, if any.</summary>
	public sealed class OrgUnitParameters
	{
		/// <summary>The unit's distinguished name.</summary>
		public string DN { get; set; }
	}

	/// <summary>
	/// Computers in an organisational unit or below it, by distinguished name
	/// ("OU=Sales,OU=Emea,DC=corp,DC=com"; attribute names and values compared ignoring case).
	/// </summary>
	public sealed class OrgUnitFilter : FilterBase, IMatchSessionFacts
	{
		private const string DnKey = "DN";

		/// <param name="defaults">Seeds <see cref="DN"/> when the bag has none; null seeds nothing.</param>
		/// <param name="adProxies">Taken for the editor's call; no look-up is needed, the unit shown comes from the DN.</param>
		public OrgUnitFilter(PlainPropertyBag values, OrgUnitParameters defaults, IAdProxies adProxies) : base(values)
		{
			if (DN == null && defaults?.DN != null)
			{
				DN = defaults.DN;
			}
		}

		public string DN
		{
			get => Values[DnKey];
			set => Values[DnKey] = value;
		}

		/// <summary>The unit shown: the value of the DN's first part ("Sales" for "OU=Sales,OU=Emea,DC=corp,DC=com"). Setting it sets <see cref="DN"/>.</summary>
		public override string FilterValue
		{
			get
			{
				var parts = Parts(DN);
				return parts.Count == 0 ? null : parts[0].Value;
			}
			set => DN = value;
		}

		public bool Matches(SessionFacts facts)
		{
			if (facts == null)
			{
				throw new ArgumentNullException(nameof(facts));
			}

			var unit = Parts(DN);
			var computer = Parts(facts.ComputerOrgUnit);
			return unit.Count != 0 && unit.All(p => p.Key != null) && computer.Count >= unit.Count
				&& unit.Select((p, i) => Same(p, computer[computer.Count - unit.Count + i])).All(x => x);
		}

		private static bool Same(KeyValuePair<string, string> a, KeyValuePair<string, string> b)
		{
			return string.Equals(a.Key, b.Key, StringComparison.OrdinalIgnoreCase) && string.Equals(a.Value, b.Value, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The parts of a distinguished name, in order, as (attribute, value) with escapes ("\,", "\2C") and
		/// quotes undone; a part without "=" has a null attribute.
		/// </summary>
		private static List<KeyValuePair<string, string>> Parts(string dn)
		{
			var parts = new List<KeyValuePair<string, string>>();
			if (string.IsNullOrWhiteSpace(dn))
			{
				return parts;
			}

			string attribute = null;
			var text = new StringBuilder();
			var escaped = new List<byte>();
			var quoted = false;

			void FlushEscaped()
			{
				text.Append(Encoding.UTF8.GetString(escaped.ToArray()));
				escaped.Clear();
			}

			for (var i = 0; i < dn.Length; i++)
			{
				var c = dn[i];
				if (c == '\\' && i + 2 < dn.Length && Uri.IsHexDigit(dn[i + 1]) && Uri.IsHexDigit(dn[i + 2]))
				{
					escaped.Add(byte.Parse(dn.Substring(i + 1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
					i += 2;
					continue;
				}

				FlushEscaped();
				if (c == '\\' && i + 1 < dn.Length)
				{
					text.Append(dn[++i]);
				}
				else if (c == '"')
				{
					quoted = !quoted;
				}
				else if (!quoted && attribute == null && c == '=')
				{
					attribute = text.ToString().Trim();
					text.Clear();
				}
				else if (!quoted && (c == ',' || c == ';'))
				{
					parts.Add(new KeyValuePair<string, string>(attribute, text.ToString().Trim()));
					attribute = null;
					text.Clear();
				}
				else
				{
					text.Append(c);
				}
			}

			FlushEscaped();
			parts.Add(new KeyValuePair<string, string>(attribute, text.ToString().Trim()));
			return parts;
		}
	}

	public sealed class OrgUnitFilterDefinition : FilterDefinition
	{
		internal OrgUnitFilterDefinition() : base(typeof(OrgUnitFilter))
		{
		}

		public override string LocalizedName => Resources.FilterKind_OrgUnit;

		public override FilterBase CreateFilter(PlainPropertyBag values) => new OrgUnitFilter(values, null, null);
	}
}
