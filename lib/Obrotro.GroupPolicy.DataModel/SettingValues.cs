/*
 * Setting data objects: an abstract base with change notification and four value kinds (boolean,
 * number, text, text list). Each kind gives its plain text and copies from another value of the
 * same kind. Clone builds a fresh instance of the runtime type and copies into it. Scalar setters
 * raise PropertyChanged only when the value really changes.
 */
namespace Obrotro.GroupPolicy.DataModel
{
	using System;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Globalization;
	using System.Xml.Serialization;

	/// <summary>
	/// Base of the data objects the setting editors edit: each exposes <c>Value</c> or <c>Values</c>.
	/// </summary>
	public abstract class SettingValue : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>The value as plain text: the key of its display text in the setting's string tables.</summary>
		internal abstract string Text { get; }

		internal abstract void CopyFrom(SettingValue other);

		internal SettingValue Clone()
		{
			// Needs a public parameterless constructor on the runtime type; the four kinds here
			// have the implicit one.
			var clone = (SettingValue)Activator.CreateInstance(GetType());
			clone.CopyFrom(this);
			return clone;
		}

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	public sealed class BooleanSettingValue : SettingValue
	{
		private bool _value;

		[XmlAttribute]
		public bool Value
		{
			get => _value;
			set
			{
				if (_value != value)
				{
					_value = value;
					OnPropertyChanged(nameof(Value));
				}
			}
		}

		internal override string Text => Value ? "true" : "false";

		/// <summary>
		/// The cast throws InvalidCastException if other is a different kind, so both values must
		/// belong to the same setting type.
		/// </summary>
		internal override void CopyFrom(SettingValue other) => Value = ((BooleanSettingValue)other).Value;
	}

	public sealed class NumberSettingValue : SettingValue
	{
		private int _value;

		[XmlAttribute]
		public int Value
		{
			get => _value;
			set
			{
				if (_value != value)
				{
					_value = value;
					OnPropertyChanged(nameof(Value));
				}
			}
		}

		/// <summary>
		/// Invariant culture makes -5 give "-5" whatever the current culture's negative sign, so it
		/// matches string-table keys.
		/// </summary>
		internal override string Text => Value.ToString(CultureInfo.InvariantCulture);

		internal override void CopyFrom(SettingValue other) => Value = ((NumberSettingValue)other).Value;
	}

	public sealed class TextSettingValue : SettingValue
	{
		private string _value = string.Empty;

		[XmlAttribute]
		public string Value
		{
			get => _value;
			set
			{
				if (_value != value)
				{
					_value = value;
					OnPropertyChanged(nameof(Value));
				}
			}
		}

		/// <summary>
		/// The setter accepts null, and Text turns it into an empty string.
		/// </summary>
		internal override string Text => Value ?? string.Empty;

		internal override void CopyFrom(SettingValue other) => Value = ((TextSettingValue)other).Value;
	}

	public sealed class TextListSettingValue : SettingValue
	{
		private ObservableCollection<string> _values = new ObservableCollection<string>();

		[XmlElement("Item")]
		public ObservableCollection<string> Values
		{
			get => _values;
			set
			{
				// A null assignment becomes an empty list, so Values and Text never see null.
				_values = value ?? new ObservableCollection<string>();
				OnPropertyChanged(nameof(Values));
			}
		}

		/// <summary>
		/// For example, items "a" and "b" give "a; b", and an empty list gives "".
		/// </summary>
		internal override string Text => string.Join("; ", Values);

		/// <summary>
		/// Makes a new collection, so later edits to either list leave the other alone.
		/// </summary>
		internal override void CopyFrom(SettingValue other) => Values = new ObservableCollection<string>(((TextListSettingValue)other).Values);
	}
}
