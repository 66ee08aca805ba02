namespace Obrotro.GroupPolicy.DataModel
{
	/// <summary>
	/// A setting in one policy or template: its state and value.
	/// </summary>
	public sealed class SettingInstance
	{
		private readonly SettingInstance _original;
		private readonly SettingValue _value;

		internal SettingInstance(SettingDefinition definition, SettingInstance original = null)
		{
			Definition = definition;
			_original = original;
			_value = definition.CreateDefaultValue();
		}

		public SettingDefinition Definition { get; }

		/// <summary>The value the editor edits; its runtime type is <see cref="SettingDefinition.SettingType"/>.</summary>
		public object DataObject => _value;

		public State SettingState { get; set; }

		public bool IsConfigured => SettingState == State.Enabled || SettingState == State.Disabled;

		/// <summary>The value as text: the value when enabled, the default when disabled, empty otherwise.</summary>
		public string Summary
		{
			get
			{
				switch (SettingState)
				{
					case State.Enabled:
						return Definition.Describe(_value);
					case State.Disabled:
						return Definition.DefaultSummaryString;
					default:
						return string.Empty;
				}
			}
		}

		internal SettingValue Value => _value;

		/// <summary>An independent working copy; a copy of a setting not configured reports <see cref="State.New"/>.</summary>
		public SettingInstance BeginEdit()
		{
			var copy = new SettingInstance(Definition, this);
			copy.CopyFrom(this);
			if (SettingState == State.NotConfigured)
			{
				copy.SettingState = State.New;
			}

			return copy;
		}

		/// <summary>Writes the copy's state and value back to the setting it was made from.</summary>
		public void Commit()
		{
			_original?.CopyFrom(this);
		}

		/// <summary>Makes the setting not configured, with its default value.</summary>
		public void RevertToDefault()
		{
			SettingState = State.NotConfigured;
			_value.CopyFrom(Definition.CreateDefaultValue());
		}

		/// <summary>Takes state and value; a <see cref="State.New"/> state becomes not configured.</summary>
		internal void CopyFrom(SettingInstance source)
		{
			SettingState = source.SettingState == State.New ? State.NotConfigured : source.SettingState;
			_value.CopyFrom(source._value);
		}
	}
}
