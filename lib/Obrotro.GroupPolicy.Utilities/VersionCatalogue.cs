namespace Obrotro.GroupPolicy.Utilities
{
	using System.Collections.Generic;

	/// <summary>
	/// The built-in list of Obrotro products and versions. Series: AD = versions configured through Active
	/// Directory Group Policy (this console), XD = versions configured through the Desktops site (Studio).
	/// </summary>
	internal static class VersionCatalogue
	{
		internal static readonly IReadOnlyList<Entry> Entries = new[]
		{
			new Entry("XD", "Obrotro Desktops", "7.0", "AD"),
			new Entry("XD", "Obrotro Desktops", "7.5", "AD", "XD"),
			new Entry("XD", "Obrotro Desktops", "8.0", "AD", "XD"),
			new Entry("XA", "Obrotro Apps", "6.5", "AD"),
			new Entry("XA", "Obrotro Apps", "7.0", "AD", "XD"),
		};

		internal sealed class Entry
		{
			public Entry(string shortName, string displayName, string displayVersion, params string[] series)
			{
				ShortName = shortName;
				DisplayName = displayName;
				DisplayVersion = displayVersion;
				Series = series;
			}

			public string ShortName { get; }

			public string DisplayName { get; }

			public string DisplayVersion { get; }

			public IReadOnlyList<string> Series { get; }
		}
	}
}
