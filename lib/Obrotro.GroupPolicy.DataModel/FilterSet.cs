namespace Obrotro.GroupPolicy.DataModel
{
	using System;
	using System.Linq;
	using Obrotro.GroupPolicy.DataModel.Properties;
	using Obrotro.GroupPolicy.DataModel.Storage;
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>
	/// A policy of one GPO phase: settings, filters, priority and whether it is enabled.
	/// </summary>
	public sealed class FilterSet : FilterSetBase
	{
		private readonly Scope _scope;
		private readonly FilterSet _original;
		private readonly bool _unfiltered;
		private bool _enabled = true;

		internal FilterSet(Scope scope, bool unfiltered, FilterSet original = null) : base(scope.Phase, unfiltered)
		{
			_scope = scope;
			_unfiltered = unfiltered;
			_original = original;
			if (unfiltered)
			{
				SetNameUnchecked(Resources.UnfilteredPolicyName);
				Description = Resources.UnfilteredPolicyDescription;
			}
		}

		/// <summary>The phase of the scope the policy belongs to.</summary>
		public Phase Phase => _scope.Phase;

		public override bool IsUnfiltered => _unfiltered;

		/// <summary>For a policy the same value as <see cref="FilterSetBase.Name"/>.</summary>
		public override string LocalizedName
		{
			get => Name;
			set => Name = value;
		}

		public bool Enabled
		{
			get => _enabled;
			set => SetField(ref _enabled, value, nameof(Enabled));
		}

		/// <summary>
		/// 1-based position in the scope (1 = top); 0 for a policy not yet committed. Setting it moves
		/// the policy and renumbers the others.
		/// </summary>
		public int Priority
		{
			get => _scope.PriorityOf(_original ?? this);
			set => _scope.Move(_original ?? this, value);
		}

		/// <summary>An independent working copy; its <see cref="Commit"/> writes it back to this policy.</summary>
		public FilterSet BeginEdit()
		{
			var copy = new FilterSet(_scope, _unfiltered, this) { Enabled = Enabled };
			copy.SetNameUnchecked(Name);
			CopyContentTo(copy);
			return copy;
		}

		public override void Commit()
		{
			CheckName(Name);
			if (_original == null)
			{
				_scope.Add(this);
				return;
			}

			_original.SetNameUnchecked(Name);
			_original.Enabled = Enabled;
			CopyContentTo(_original);
		}

		internal override string CheckName(string name)
		{
			name = TrimRequired(name);
			if (_unfiltered)
			{
				if (!SameName(name, Resources.UnfilteredPolicyName))
				{
					throw new ArgumentException(Resources.UnfilteredPolicyCannotBeRenamed);
				}

				return Resources.UnfilteredPolicyName;
			}

			// A working copy may keep its original's name: the original is not a clash.
			if (_scope.FilterSets.Any(s => s != this && s != _original && SameName(s.Name, name)))
			{
				throw new ArgumentException(Resources.PolicyNameExists(name));
			}

			return name;
		}

		internal void Load(PolicyData data)
		{
			if (!_unfiltered)
			{
				SetNameUnchecked(data.Name);
			}

			Enabled = data.Enabled;
			LoadContent(data);
		}
	}
}
