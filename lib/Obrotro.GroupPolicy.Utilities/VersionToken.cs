namespace Obrotro.GroupPolicy.Utilities
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text.RegularExpressions;

	// Text form of a version token (keys and names compare ignoring case, blanks around items are ignored):
	//   token    = "P=" products ";" "S=" versions          (the two clauses may come in either order, each once)
	//   products = "" | "*" | name *("," name)              a product ShortName such as XD; "*" is every product
	//   versions = "" | item *("," item)
	//   item     = "*"                                      every version of the listed products
	//            | series                                   a letter-led name such as AD or XD (see VersionCatalogue)
	//            | version                                  a digit-led DisplayVersion such as 7.5, of each listed product
	//            | name ":" version                         one version of one listed product, e.g. XD:7.5
	// A token stands for the product versions it names; an empty list names none. "P=*;S=AD" is every
	// version of every product in the AD series, "P=XD;S=XD" every XD version in the XD series.
	/// <summary>
	/// A parsed, immutable supported-versions text such as <c>P=XD;S=XD</c>.
	/// </summary>
	public sealed class VersionToken
	{
		private const string All = "*";
		private static readonly Regex NamePattern = new Regex(@"^[A-Za-z][A-Za-z0-9]*$", RegexOptions.CultureInvariant);
		private static readonly Regex VersionPattern = new Regex(@"^[0-9][A-Za-z0-9.]*$", RegexOptions.CultureInvariant);
		private static readonly StringComparer Names = StringComparer.OrdinalIgnoreCase;

		private readonly string _text;
		private readonly Term[] _terms;

		internal VersionToken(IEnumerable<string> products, IEnumerable<string> versions)
		{
			var productList = products.ToArray();
			var versionList = versions.ToArray();
			var terms = new List<Term>();

			foreach (var product in productList)
			{
				if (product != All && !NamePattern.IsMatch(product))
				{
					throw new FormatException("Not a product name: '" + product + "'.");
				}
			}

			foreach (var item in versionList)
			{
				var colon = item.IndexOf(':');
				if (colon >= 0)
				{
					var product = item.Substring(0, colon).Trim();
					var version = item.Substring(colon + 1).Trim();
					if (!NamePattern.IsMatch(product) || !VersionPattern.IsMatch(version))
					{
						throw new FormatException("Not a product version: '" + item + "'.");
					}

					if (!productList.Any(p => p == All || Names.Equals(p, product)))
					{
						throw new FormatException("The product of '" + item + "' is not listed.");
					}

					terms.Add(new Term(product, version));
					continue;
				}

				if (item != All && !NamePattern.IsMatch(item) && !VersionPattern.IsMatch(item))
				{
					throw new FormatException("Not a series or version: '" + item + "'.");
				}

				terms.AddRange(productList.Select(p => new Term(p, item)));
			}

			_terms = terms.ToArray();
			_text = "P=" + string.Join(",", productList) + ";S=" + string.Join(",", versionList);
		}

		/// <summary>
		/// True when the two tokens share at least one product version.
		/// </summary>
		public bool Match(VersionToken other)
		{
			if (other == null)
			{
				throw new ArgumentNullException(nameof(other));
			}

			return _terms.Any(a => other._terms.Any(b => Meet(a, b)));
		}

		/// <summary>
		/// The text form, <c>P=…;S=…</c>.
		/// </summary>
		public override string ToString()
		{
			return _text;
		}

		internal static VersionToken Parse(string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException(nameof(text));
			}

			string[] products = null;
			string[] versions = null;
			foreach (var clause in text.Split(';'))
			{
				var equals = clause.IndexOf('=');
				var key = (equals < 0) ? null : clause.Substring(0, equals).Trim();
				if (Names.Equals(key, "P") && products == null)
				{
					products = SplitItems(clause.Substring(equals + 1), text);
				}
				else if (Names.Equals(key, "S") && versions == null)
				{
					versions = SplitItems(clause.Substring(equals + 1), text);
				}
				else
				{
					throw new FormatException("Not a version token: '" + text + "'.");
				}
			}

			if (products == null || versions == null)
			{
				throw new FormatException("A version token needs P= and S=: '" + text + "'.");
			}

			return new VersionToken(products, versions);
		}

		private static string[] SplitItems(string value, string text)
		{
			if (value.Trim().Length == 0)
			{
				return new string[0];
			}

			var items = value.Split(',').Select(x => x.Trim()).ToArray();
			if (items.Any(x => x.Length == 0))
			{
				throw new FormatException("Empty item in version token: '" + text + "'.");
			}

			return items;
		}

		private static bool Meet(Term a, Term b)
		{
			if (!ProductsMeet(a.Product, b.Product))
			{
				return false;
			}

			if (a.Version == All || b.Version == All || Names.Equals(a.Version, b.Version))
			{
				return true;
			}

			if (!IsSeries(a.Version) && !IsSeries(b.Version))
			{
				// Two different version numbers.
				return false;
			}

			// A series only means something through the catalogue: look for a known version that both cover.
			return VersionCatalogue.Entries.Any(e =>
				ProductsMeet(a.Product, e.ShortName) && ProductsMeet(b.Product, e.ShortName) &&
				Covers(a.Version, e) && Covers(b.Version, e));
		}

		private static bool ProductsMeet(string a, string b)
		{
			return a == All || b == All || Names.Equals(a, b);
		}

		private static bool IsSeries(string item)
		{
			return NamePattern.IsMatch(item);
		}

		private static bool Covers(string item, VersionCatalogue.Entry entry)
		{
			return IsSeries(item) ? entry.Series.Contains(item, Names) : Names.Equals(item, entry.DisplayVersion);
		}

		private struct Term
		{
			public Term(string product, string version)
			{
				Product = product;
				Version = version;
			}

			public string Product { get; }

			public string Version { get; }
		}
	}
}
