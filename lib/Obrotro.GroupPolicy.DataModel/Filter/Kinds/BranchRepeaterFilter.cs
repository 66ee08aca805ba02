/*
 * Matches sessions by one flag: a session meets this filter exactly when its facts say it came
 * through a branch repeater, and the filter keeps no values of its own.
 */
namespace Obrotro.GroupPolicy.DataModel.Filter
{
	using System;
	using Obrotro.GroupPolicy.DataModel.Properties;

	/// <summary>Sessions that came through a branch repeater. No values; a policy holds at most one.</summary>
	public sealed class BranchRepeaterFilter : FilterBase, IMatchSessionFacts
	{
		public BranchRepeaterFilter(PlainPropertyBag values) : base(values)
		{
		}

		public override string Synopsis => Resources.FilterSynopsis_BranchRepeater;

		public bool Matches(SessionFacts facts)
		{
			// A null facts object throws before the flag is read; any other facts give back their
			// flag unchanged.
			return (facts ?? throw new ArgumentNullException(nameof(facts))).ThroughBranchRepeater;
		}
	}

	public sealed class BranchRepeaterFilterDefinition : FilterDefinition
	{
		internal BranchRepeaterFilterDefinition() : base(typeof(BranchRepeaterFilter))
		{
		}

		public override string LocalizedName => Resources.FilterKind_BranchRepeater;

		public override bool IsSingletonFilter => true;

		public override FilterBase CreateFilter(PlainPropertyBag values) => new BranchRepeaterFilter(values);
	}
}
