/*
 * Matches sessions whose delivery group id equals the id the base class stores. Listing groups and
 * naming them go through the base class's controller look-up, with Command as the listing command.
 */
namespace Obrotro.GroupPolicy.DataModel.Filter
{
	using System;
	using Obrotro.GroupPolicy.DataModel.Properties;
	using System.Collections.Generic;

	/// <summary>Sessions of one delivery group (by id).</summary>
	public sealed class DesktopGroupFilter : XenDesktopFilterBase
	{
		private const string Command = "Get-BrokerDesktopGroup";

		public DesktopGroupFilter(PlainPropertyBag values) : base(values)
		{
		}

		protected override string ListCommand => Command;

		/// <summary>The delivery groups of the controller (id → name); throws when it cannot be asked.</summary>
		public static IDictionary<Guid, string> ReadAllGroups(string controllerAddress) => ReadList(Command, controllerAddress);

		public override bool Matches(SessionFacts facts)
		{
			if (facts == null)
			{
				throw new ArgumentNullException(nameof(facts));
			}

			// An unset filter holds Guid.Empty, and so does a session with no delivery group.
			// Checking for Guid.Empty first keeps the two from matching each other.
			return Uuid != Guid.Empty && facts.DeliveryGroupId == Uuid;
		}
	}

	public sealed class DesktopGroupFilterDefinition : FilterDefinition
	{
		internal DesktopGroupFilterDefinition() : base(typeof(DesktopGroupFilter))
		{
		}

		public override string LocalizedName => Resources.FilterKind_DesktopGroup;

		public override FilterBase CreateFilter(PlainPropertyBag values) => new DesktopGroupFilter(values);
	}
}
