namespace Obrotro.GroupPolicy.DataModel.Filter
{
	using System;
	using Obrotro.GroupPolicy.DataModel.Properties;
	using System.Linq;

	/// <summary>
	/// Sessions on servers of a worker group: FilterValue is the group's name or path (the editor keeps
	/// the name, the last segment of the path); names are compared by their last segment, case ignored.
	/// </summary>
	public sealed class ServerGroupFilter : FilterBase, IMatchSessionFacts
	{
		public ServerGroupFilter(PlainPropertyBag values, OptionalStringParameters defaults) : base(values, defaults)
		{
		}

		public bool Matches(SessionFacts facts)
		{
			if (facts == null)
			{
				throw new ArgumentNullException(nameof(facts));
			}

			var name = LastSegment(FilterValue);
			return name.Length != 0
				&& (facts.WorkerGroups?.Any(g => string.Equals(LastSegment(g), name, StringComparison.OrdinalIgnoreCase)) ?? false);
		}

		private static string LastSegment(string path)
		{
			var trimmed = (path ?? string.Empty).Trim().TrimEnd('/', '\\');
			return trimmed.Substring(trimmed.LastIndexOfAny(new[] { '/', '\\' }) + 1).Trim();
		}
	}

	public sealed class ServerGroupFilterDefinition : FilterDefinition
	{
		internal ServerGroupFilterDefinition() : base(typeof(ServerGroupFilter))
		{
		}

		public override string LocalizedName => Resources.FilterKind_ServerGroup;

		public override FilterBase CreateFilter(PlainPropertyBag values) => new ServerGroupFilter(values, null);
	}
}
