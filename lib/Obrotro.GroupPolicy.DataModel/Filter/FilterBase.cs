namespace Obrotro.GroupPolicy.DataModel.Filter
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;

	/// <summary>
	/// Base of every filter kind. The kind's own values live in <see cref="Values"/>, so storage and
	/// copies handle any kind without knowing it; name, mode and enabled are kept here.
	/// </summary>
	public abstract class FilterBase : IFilter
	{
		/// <summary>The key <see cref="FilterValue"/> is stored under.</summary>
		protected const string FilterValueKey = "FilterValue";

		protected FilterBase(PlainPropertyBag values)
		{
			Values = values ?? throw new ArgumentNullException(nameof(values));
		}

		/// <summary>Seeds <see cref="FilterValue"/> from <paramref name="defaults"/> when the bag has none.</summary>
		protected FilterBase(PlainPropertyBag values, OptionalStringParameters defaults) : this(values)
		{
			if (Values[FilterValueKey] == null && defaults?.FilterValue != null)
			{
				Values[FilterValueKey] = defaults.FilterValue;
			}
		}

		public PlainPropertyBag Values { get; }

		public string Name { get; set; }

		public Mode Mode { get; set; }

		public bool Enabled { get; set; } = true;

		/// <summary>The value stored under <c>FilterValue</c>; kinds override it to derive or check it.</summary>
		public virtual string FilterValue
		{
			get => Values[FilterValueKey];
			set => Values[FilterValueKey] = value;
		}

		public virtual string Synopsis => FilterValue ?? string.Empty;

		/// <summary>A deep copy made through the definition, as storage recreates a filter.</summary>
		internal FilterBase Copy(FilterDefinition definition)
		{
			var copy = definition.CreateFilter(Values.Clone());
			copy.Name = Name;
			copy.Mode = Mode;
			copy.Enabled = Enabled;
			return copy;
		}
	}

	/// <summary>
	/// A plain string-to-string value store: the values of one filter. A null value removes the key.
	/// </summary>
	public sealed class PlainPropertyBag : IEnumerable<KeyValuePair<string, string>>
	{
		private readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.Ordinal);

		/// <summary>The value, or null when the key is missing.</summary>
		public string this[string key]
		{
			get => _values.TryGetValue(key, out var value) ? value : null;
			set
			{
				if (value == null)
				{
					_values.Remove(key);
				}
				else
				{
					_values[key] = value;
				}
			}
		}

		/// <summary>The value converted from its invariant text, or <paramref name="defaultValue"/> when missing.</summary>
		public T Get<T>(string key, T defaultValue = default)
		{
			var text = this[key];
			return text == null ? defaultValue : (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
		}

		public void Set<T>(string key, T value)
		{
			this[key] = value == null ? null : TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value);
		}

		public PlainPropertyBag Clone()
		{
			var clone = new PlainPropertyBag();
			foreach (var pair in _values)
			{
				clone._values.Add(pair.Key, pair.Value);
			}

			return clone;
		}

		/// <summary>In key order, so stored files stay stable.</summary>
		public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
		{
			return _values.OrderBy(x => x.Key, StringComparer.Ordinal).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// A filter's defaults: the initial <c>FilterValue</c> of a new filter, if any.
	/// </summary>
	public sealed class OptionalStringParameters
	{
		public string FilterValue { get; set; }
	}
}
