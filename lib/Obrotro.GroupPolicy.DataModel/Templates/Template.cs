namespace Obrotro.GroupPolicy.DataModel.Templates
{
	using System;
	using System.Linq;
	using Obrotro.GroupPolicy.DataModel.Properties;
	using Obrotro.GroupPolicy.DataModel.Storage;
	using Obrotro.GroupPolicy.Utilities;

	/// <summary>
	/// A reusable set of settings of both phases: a user template, or a read-only built-in one.
	/// </summary>
	public sealed class Template : FilterSetBase
	{
		private readonly Template _original;
		private string _localizedName;

		internal Template(bool isReadOnly, Template original = null) : base(Phase.Template, true)
		{
			IsReadOnly = isReadOnly;
			_original = original;
		}

		/// <summary>True for a built-in template: it cannot be changed, replaced or deleted.</summary>
		public bool IsReadOnly { get; }

		/// <summary>The phases of its configured settings; <see cref="Phase.Template"/> when both.</summary>
		public Phase Phase => Settings.Values.Where(s => s.IsConfigured).Aggregate(Phase.Unknown, (p, s) => p | s.Definition.Phases);

		public override bool IsUnfiltered => true;

		/// <summary>The display name; the same as <see cref="FilterSetBase.Name"/> unless set otherwise.</summary>
		public override string LocalizedName
		{
			get => _localizedName ?? Name;
			set => _localizedName = TrimRequired(value);
		}

		/// <summary>The file the template was loaded from or saved to; null for a built-in or unsaved one.</summary>
		internal string FilePath { get; set; }

		/// <summary>The user template a new one replaces when committed (<see cref="CollisionAction.Retain"/>).</summary>
		internal Template Replaces { get; set; }

		/// <summary>An independent working copy; its <see cref="Commit"/> writes it back to this template.</summary>
		public Template BeginEdit()
		{
			var copy = new Template(IsReadOnly, this) { _localizedName = _localizedName };
			copy.SetNameUnchecked(Name);
			CopyContentTo(copy);
			return copy;
		}

		/// <summary>Writes an edit copy back, or adds a new template to the shared template scope.</summary>
		public override void Commit()
		{
			if (_original == null)
			{
				TemplateManager.LoadTemplates().Add(this);
				return;
			}

			if (_original.IsReadOnly)
			{
				throw new InvalidOperationException(Resources.BuiltInTemplateReadOnly(_original.LocalizedName));
			}

			CheckName(Name);
			_original.SetNameUnchecked(Name);
			_original._localizedName = _localizedName;
			CopyContentTo(_original);
		}

		internal override string CheckName(string name)
		{
			name = TrimRequired(name);
			// A working copy may keep its original's name; the template it replaces is no clash either.
			var clash = TemplateManager.LoadTemplates().Templates.FirstOrDefault(t => t != this && t != _original && t != Replaces
				&& (SameName(t.Name, name) || SameName(t.LocalizedName, name)));
			if (clash != null && !SameName(name, _original?.Name))
			{
				throw new ArgumentException(Resources.TemplateNameExists(name));
			}

			return name;
		}

		internal void Load(PolicyData data)
		{
			SetNameUnchecked(data.Name);
			_localizedName = string.IsNullOrWhiteSpace(data.LocalizedName) ? null : data.LocalizedName;
			LoadContent(data);
		}

		internal PolicyData ToTemplateData()
		{
			var data = base.ToData();
			data.LocalizedName = _localizedName != null && _localizedName != Name ? _localizedName : null;
			return data;
		}
	}
}
