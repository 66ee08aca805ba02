namespace Obrotro.GroupPolicy.DataModel
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using Obrotro.GroupPolicy.DataModel.Properties;
	using Obrotro.GroupPolicy.DataModel.Storage;
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>
	/// Describes one setting. There is one shared instance per setting, loaded once from the
	/// <c>SettingDefinitions.xml</c> data file embedded in this assembly.
	/// </summary>
	public sealed class SettingDefinition
	{
		private static readonly Lazy<Catalogue> Loaded = new Lazy<Catalogue>(Catalogue.Load);
		private readonly SettingValue _default;

		private SettingDefinition(SettingDefinitionData data)
		{
			Name = data.Name;
			DisplayName = data.DisplayName;
			Category = data.Category ?? string.Empty;
			EditorName = data.Editor;
			Phases = data.Phases;
			SupportedVersions = VersionTokenDecoder.CreateFromString(data.SupportedVersions);
			_default = data.Default ?? throw new FormatException("The setting " + Name + " has no default value.");
			Metadata = new SettingMetadata(data.Metadata);
			StringTables = new SettingStringTables(data.Strings);
			DefaultSummaryString = Resources.DefaultSummary(Describe(_default));
		}

		public string Name { get; }

		public string DisplayName { get; }

		/// <summary>The category path, its parts separated by a backslash (e.g. <c>Session\Printing</c>).</summary>
		public string Category { get; }

		/// <summary>The name of the setting editor control that edits the setting's data object.</summary>
		public string EditorName { get; }

		/// <summary>The editor control type; null until the snap-in looks it up and caches it here.</summary>
		public Type EditorControl { get; set; }

		/// <summary>The runtime type of the setting's data objects.</summary>
		public Type SettingType => _default.GetType();

		/// <summary>The phases (computer, user) the setting applies to.</summary>
		public Phase Phases { get; }

		public VersionToken SupportedVersions { get; }

		/// <summary>The default value as a summary text ("Default: …").</summary>
		public string DefaultSummaryString { get; }

		public SettingMetadata Metadata { get; }

		public SettingStringTables StringTables { get; }

		internal static IReadOnlyList<SettingDefinition> All => Loaded.Value.Settings;

		/// <summary>Display names of the category paths the data file names.</summary>
		internal static IReadOnlyDictionary<string, string> CategoryNames => Loaded.Value.Categories;

		internal bool AppliesTo(Phase phase) => (Phases & phase) != 0;

		internal SettingValue CreateDefaultValue() => _default.Clone();

		/// <summary>The display text of a value: its string-table text, else the value's own text.</summary>
		internal string Describe(SettingValue value)
		{
			var text = value.Text;
			return StringTables[text] ?? (text.Length == 0 ? Resources.EmptyValue : text);
		}

		private sealed class Catalogue
		{
			public IReadOnlyList<SettingDefinition> Settings { get; private set; }

			public IReadOnlyDictionary<string, string> Categories { get; private set; }

			public static Catalogue Load()
			{
				const string name = "Obrotro.GroupPolicy.DataModel.SettingDefinitions.xml";
				using (var stream = typeof(SettingDefinition).Assembly.GetManifestResourceStream(name))
				{
					var data = XmlStore.ReadDefinitions(stream ?? throw new InvalidOperationException("Missing resource " + name));
					return new Catalogue
					{
						Settings = new ReadOnlyCollection<SettingDefinition>(data.Settings.Select(s => new SettingDefinition(s)).ToArray()),
						Categories = data.Categories.ToDictionary(c => c.Key, c => c.Value, StringComparer.OrdinalIgnoreCase)
					};
				}
			}
		}
	}

	/// <summary>
	/// A setting's metadata (e.g. <c>default</c>, <c>min</c>, <c>max</c>); a missing key gives null.
	/// </summary>
	public sealed class SettingMetadata
	{
		private readonly Dictionary<string, string> _entries;

		internal SettingMetadata(IEnumerable<Entry> entries)
		{
			_entries = entries.ToDictionary(e => e.Key, e => e.Value ?? string.Empty, StringComparer.OrdinalIgnoreCase);
		}

		public string this[string key] => key != null && _entries.TryGetValue(key, out var value) ? value : null;
	}

	/// <summary>
	/// Display texts of a setting's values, keyed by the value's text; a missing key gives null.
	/// </summary>
	public sealed class SettingStringTables : IEnumerable<KeyValuePair<string, string>>
	{
		private readonly List<KeyValuePair<string, string>> _entries;

		internal SettingStringTables(IEnumerable<Entry> entries)
		{
			_entries = entries.Select(e => new KeyValuePair<string, string>(e.Key, e.Value ?? string.Empty)).ToList();
		}

		public string this[string key] => _entries.FirstOrDefault(e => string.Equals(e.Key, key, StringComparison.OrdinalIgnoreCase)).Value;

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => _entries.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
