namespace Obrotro.GroupPolicy.DataModel
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Linq;
	using Obrotro.GroupPolicy.DataModel.Filter;
	using Obrotro.GroupPolicy.DataModel.Logging;
	using Obrotro.GroupPolicy.DataModel.Properties;
	using Obrotro.GroupPolicy.DataModel.Storage;
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>
	/// A named set of settings: a policy (<see cref="FilterSet"/>) or a template.
	/// </summary>
	public abstract class FilterSetBase : INotifyPropertyChanged
	{
		private string _name;
		private string _description;

		/// <param name="settingsPhase">Settings whose definitions apply to this phase are held.</param>
		internal FilterSetBase(Phase settingsPhase, bool unfiltered)
		{
			Settings = new ReadOnlyDictionary<string, SettingInstance>(SettingDefinition.All
				.Where(d => d.AppliesTo(settingsPhase))
				.ToDictionary(d => d.Name, d => new SettingInstance(d)));
			Filters = new FilterCollection(unfiltered);
		}

		/// <summary>Setting it checks the name and throws <see cref="ArgumentException"/> with a message to show.</summary>
		public string Name
		{
			get => _name;
			set => SetNameUnchecked(CheckName(value));
		}

		public abstract string LocalizedName { get; set; }

		public string Description
		{
			get => _description;
			set => SetField(ref _description, value, nameof(Description));
		}

		public abstract bool IsUnfiltered { get; }

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>Every setting that applies to the set's phase, configured or not, by setting name.</summary>
		public IDictionary<string, SettingInstance> Settings { get; }

		public FilterCollection Filters { get; }

		/// <summary>Writes an edit copy back to its original, or adds a new set to its scope.</summary>
		public abstract void Commit();

		/// <summary>True when a configured setting applies to <paramref name="phase"/>.</summary>
		public bool HasConfiguredSettings(Phase phase)
		{
			return Settings.Values.Any(s => s.IsConfigured && s.Definition.AppliesTo(phase));
		}

		/// <summary>Returns the name to keep (trimmed) or throws.</summary>
		internal abstract string CheckName(string name);

		internal void SetNameUnchecked(string name) => SetField(ref _name, name, nameof(Name));

		/// <summary>Stores <paramref name="value"/> and announces the change, if it is one.</summary>
		protected void SetField<T>(ref T field, T value, string propertyName)
		{
			if (!EqualityComparer<T>.Default.Equals(field, value))
			{
				field = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		internal static bool SameName(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

		internal static string TrimRequired(string name)
		{
			if (string.IsNullOrWhiteSpace(name))
			{
				throw new ArgumentException(Resources.NameRequired);
			}

			return name.Trim();
		}

		/// <summary>Copies the configured settings of <paramref name="source"/> that apply to <paramref name="phase"/>.</summary>
		internal void CopyConfiguredSettings(FilterSetBase source, Phase phase)
		{
			foreach (var setting in source.Settings.Values.Where(s => s.IsConfigured && s.Definition.AppliesTo(phase)))
			{
				if (Settings.TryGetValue(setting.Definition.Name, out var target))
				{
					target.CopyFrom(setting);
				}
			}
		}

		/// <summary>Writes description, settings and filters into <paramref name="target"/> (edit copies).</summary>
		internal void CopyContentTo(FilterSetBase target)
		{
			target.Description = Description;
			foreach (var setting in Settings.Values)
			{
				target.Settings[setting.Definition.Name].CopyFrom(setting);
			}

			target.Filters.CopyFrom(Filters);
		}

		internal void LoadContent(PolicyData data)
		{
			Description = data.Description;
			foreach (var setting in Settings.Values)
			{
				setting.RevertToDefault();
			}

			foreach (var stored in data.Settings)
			{
				if (stored.Name == null || !Settings.TryGetValue(stored.Name, out var setting)
					|| (stored.State != State.Enabled && stored.State != State.Disabled))
				{
					Log.Tracer.TraceWarning("Skipped stored setting " + stored.Name + " of " + data.Name);
					continue;
				}

				setting.SettingState = stored.State;
				if (stored.Value != null && stored.Value.GetType() == setting.Definition.SettingType)
				{
					setting.Value.CopyFrom(stored.Value);
				}
			}

			Filters.Load(data.Filters);
		}

		internal PolicyData ToData()
		{
			return new PolicyData
			{
				Name = Name,
				Description = Description,
				Settings = Settings.Values.Where(s => s.IsConfigured)
					.Select(s => new SettingData { Name = s.Definition.Name, State = s.SettingState, Value = s.Value.Clone() })
					.ToList(),
				Filters = Filters.ToData()
			};
		}
	}
}
