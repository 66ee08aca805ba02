namespace Obrotro.GroupPolicy.DataModel.Filter
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using Obrotro.GroupPolicy.DataModel.Logging;
	using Obrotro.GroupPolicy.DataModel.Properties;
	using Obrotro.GroupPolicy.DataModel.Storage;

	/// <summary>
	/// A filter of a policy together with the definition of its kind.
	/// </summary>
	public sealed class FilterNode
	{
		internal FilterNode(FilterDefinition definition, FilterBase filter)
		{
			Definition = definition;
			Filter = filter;
		}

		public FilterDefinition Definition { get; }

		public IFilter Filter { get; }
	}

	/// <summary>
	/// The filters of one policy. The same node objects come back on every enumeration.
	/// </summary>
	public sealed class FilterCollection : IEnumerable<FilterNode>
	{
		private readonly List<FilterNode> _nodes = new List<FilterNode>();

		// Stored filters of kinds not registered here; kept so that saving does not drop them.
		private List<FilterData> _unknown = new List<FilterData>();

		internal FilterCollection(bool refuseAll)
		{
			RefusesAll = refuseAll;
		}

		public int Count => _nodes.Count;

		/// <summary>Every registered filter kind.</summary>
		public IEnumerable<FilterDefinition> AvailableFilters => FilterDefinitions.All;

		/// <summary>True for the unfiltered policy, which holds no filters.</summary>
		internal bool RefusesAll { get; }

		/// <summary>
		/// Adds the filter in a new node, under the definition of its kind. Refuses a name already used
		/// (ignoring case) and a second filter of a singleton kind.
		/// </summary>
		public FilterNode Add(IFilter filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException(nameof(filter));
			}

			if (RefusesAll)
			{
				throw new InvalidOperationException(Resources.UnfilteredPolicyHasNoFilters);
			}

			var definition = FilterDefinitions.ForFilter(filter)
				?? throw new ArgumentException(Resources.FilterKindUnknown(filter.GetType().Name), nameof(filter));
			if (string.IsNullOrWhiteSpace(filter.Name))
			{
				throw new ArgumentException(Resources.NameRequired, nameof(filter));
			}

			if (_nodes.Any(n => string.Equals(n.Filter.Name, filter.Name, StringComparison.OrdinalIgnoreCase)))
			{
				throw new ArgumentException(Resources.FilterNameExists(filter.Name), nameof(filter));
			}

			if (definition.IsSingletonFilter && _nodes.Any(n => n.Definition == definition))
			{
				throw new ArgumentException(Resources.SingletonFilterExists(definition.LocalizedName), nameof(filter));
			}

			var node = new FilterNode(definition, (FilterBase)filter);
			_nodes.Add(node);
			return node;
		}

		public bool Remove(FilterNode node)
		{
			return _nodes.Remove(node);
		}

		public IEnumerator<FilterNode> GetEnumerator()
		{
			return _nodes.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>Replaces the content with deep copies of <paramref name="source"/>'s filters.</summary>
		internal void CopyFrom(FilterCollection source)
		{
			_nodes.Clear();
			_nodes.AddRange(source._nodes.Select(n => new FilterNode(n.Definition, ((FilterBase)n.Filter).Copy(n.Definition))));
			_unknown = source._unknown.ToList();
		}

		internal void Load(IEnumerable<FilterData> stored)
		{
			_nodes.Clear();
			_unknown = new List<FilterData>();
			if (RefusesAll && stored.Any())
			{
				Log.Tracer.TraceWarning("Ignored stored filters of a set that holds none.");
				return;
			}

			foreach (var data in stored)
			{
				var definition = FilterDefinitions.ForKind(data.Kind);
				if (definition == null)
				{
					Log.Tracer.TraceWarning("Kept a filter of unknown kind " + data.Kind + ": " + data.Name);
					_unknown.Add(data);
					continue;
				}

				var values = new PlainPropertyBag();
				foreach (var entry in data.Values)
				{
					values[entry.Key] = entry.Value ?? string.Empty;
				}

				var filter = definition.CreateFilter(values);
				filter.Name = data.Name;
				filter.Mode = data.Mode;
				filter.Enabled = data.Enabled;
				_nodes.Add(new FilterNode(definition, filter));
			}
		}

		internal List<FilterData> ToData()
		{
			return _nodes.Select(n => new FilterData
			{
				Kind = n.Definition.Kind,
				Name = n.Filter.Name,
				Mode = n.Filter.Mode,
				Enabled = n.Filter.Enabled,
				Values = ((FilterBase)n.Filter).Values.Select(x => new Entry { Key = x.Key, Value = x.Value }).ToList()
			}).Concat(_unknown).ToList();
		}
	}
}
