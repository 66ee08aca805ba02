namespace Obrotro.GroupPolicy.DataModel.Filter
{
	using System;
	using Obrotro.GroupPolicy.DataModel.Properties;

	/// <summary>The kind of desktop a delivery group delivers.</summary>
	public enum DesktopKind
	{
		SharedApp,
		PrivateApp,
		Private,
		Shared
	}

	/// <summary>A new desktop-kind filter's kind (default <see cref="DesktopKind.Private"/>).</summary>
	public sealed class DesktopKindParameters
	{
		public DesktopKind FilterValue { get; set; } = DesktopKind.Private;
	}

	/// <summary>Sessions on desktops of one kind. The kind is stored as its name under FilterValue.</summary>
	public sealed class DesktopKindFilter : FilterBase, IMatchSessionFacts
	{
		/// <param name="defaults">Seeds <see cref="Kind"/> when the bag has none; null seeds nothing.</param>
		public DesktopKindFilter(PlainPropertyBag values, DesktopKindParameters defaults) : base(values)
		{
			if (Values[FilterValueKey] == null && defaults != null)
			{
				Kind = defaults.FilterValue;
			}
		}

		/// <summary>A missing or unknown stored kind reads as <see cref="DesktopKind.Private"/>.</summary>
		public DesktopKind Kind
		{
			get => TryParse(Values[FilterValueKey], out var kind) ? kind : DesktopKind.Private;
			set => Values[FilterValueKey] = value.ToString();
		}

		/// <summary>The kind's name; setting a text that names no kind throws <see cref="ArgumentException"/>.</summary>
		public override string FilterValue
		{
			get => Kind.ToString();
			set => Kind = TryParse(value, out var kind) ? kind : throw new ArgumentException("'" + value + "' is not a desktop kind.", nameof(value));
		}

		public override string Synopsis
		{
			get
			{
				switch (Kind)
				{
					case DesktopKind.SharedApp: return Resources.DesktopKind_SharedApp;
					case DesktopKind.PrivateApp: return Resources.DesktopKind_PrivateApp;
					case DesktopKind.Shared: return Resources.DesktopKind_Shared;
					default: return Resources.DesktopKind_Private;
				}
			}
		}

		public bool Matches(SessionFacts facts)
		{
			return (facts ?? throw new ArgumentNullException(nameof(facts))).DesktopKind == Kind;
		}

		private static bool TryParse(string text, out DesktopKind kind)
		{
			return Enum.TryParse(text?.Trim(), true, out kind) && Enum.IsDefined(typeof(DesktopKind), kind);
		}
	}

	public sealed class DesktopKindFilterDefinition : FilterDefinition
	{
		internal DesktopKindFilterDefinition() : base(typeof(DesktopKindFilter))
		{
		}

		public override string LocalizedName => Resources.FilterKind_DesktopKind;

		public override FilterBase CreateFilter(PlainPropertyBag values) => new DesktopKindFilter(values, null);
	}
}
