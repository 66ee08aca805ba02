namespace Obrotro.GroupPolicy.DataModel
{
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using Obrotro.GroupPolicy.DataModel.Properties;
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>
	/// A category of settings with its sub-categories, built from the setting definitions.
	/// </summary>
	public sealed class CategoryTree
	{
		private static readonly ConcurrentDictionary<Phase, CategoryTree> Roots = new ConcurrentDictionary<Phase, CategoryTree>();

		private CategoryTree(string path, string displayName, IEnumerable<SettingDefinition> definitions)
		{
			Name = path.Split('\\').Last();
			DisplayName = displayName;
			var prefix = path.Length == 0 ? string.Empty : path + "\\";
			var inside = definitions.Where(d => d.Category.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)).ToList();
			Settings = definitions.Where(d => string.Equals(d.Category, path, StringComparison.OrdinalIgnoreCase)).ToList().AsReadOnly();
			Children = inside.Where(d => d.Category.Length > prefix.Length)
				.Select(d => prefix + d.Category.Substring(prefix.Length).Split('\\')[0])
				.Distinct(StringComparer.OrdinalIgnoreCase)
				.Select(p => new CategoryTree(p, SettingDefinition.CategoryNames.TryGetValue(p, out var n) ? n : p.Split('\\').Last(), inside))
				.OrderBy(c => c.DisplayName, StringComparer.CurrentCultureIgnoreCase)
				.ToList().AsReadOnly();
		}

		/// <summary>The last part of the category path; empty for the root.</summary>
		public string Name { get; }

		public string DisplayName { get; }

		public ReadOnlyCollection<CategoryTree> Children { get; }

		/// <summary>The settings directly in this category.</summary>
		public ReadOnlyCollection<SettingDefinition> Settings { get; }

		/// <summary>The root of the settings that apply to <paramref name="phase"/>.</summary>
		public static CategoryTree GetRoot(Phase phase)
		{
			return Roots.GetOrAdd(phase, p => new CategoryTree(string.Empty, Resources.AllSettings, SettingDefinition.All.Where(d => d.AppliesTo(p))));
		}
	}
}
