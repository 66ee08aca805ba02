/*
 * Matches sessions against one desktop tag chosen on a delivery controller; the base class keeps
 * the tag's id and name, and this class supplies the listing command and the id test.
 */
namespace Obrotro.GroupPolicy.DataModel.Filter
{
	using System;
	using Obrotro.GroupPolicy.DataModel.Properties;
	using System.Collections.Generic;

	/// <summary>Sessions on desktops that carry one tag (by id).</summary>
	public sealed class DesktopTagFilter : XenDesktopFilterBase
	{
		/// <summary>
		/// Shared by ListCommand and ReadAllTags, so a list that ReadAllTags reads is cached where
		/// the base class looks names up.
		/// </summary>
		private const string Command = "Get-BrokerTag";

		public DesktopTagFilter(PlainPropertyBag values) : base(values)
		{
		}

		protected override string ListCommand => Command;

		/// <summary>The tags of the controller (id → name); throws when it cannot be asked.</summary>
		public static IDictionary<Guid, string> ReadAllTags(string address) => ReadList(Command, address);

		public override bool Matches(SessionFacts facts)
		{
			if (facts == null)
			{
				throw new ArgumentNullException(nameof(facts));
			}

			// No tag chosen, or null tag ids, matches nothing.
			return Uuid != Guid.Empty && (facts.DesktopTagIds?.Contains(Uuid) ?? false);
		}
	}

	public sealed class DesktopTagFilterDefinition : FilterDefinition
	{
		internal DesktopTagFilterDefinition() : base(typeof(DesktopTagFilter))
		{
		}

		public override string LocalizedName => Resources.FilterKind_DesktopTag;

		public override FilterBase CreateFilter(PlainPropertyBag values) => new DesktopTagFilter(values);
	}
}
