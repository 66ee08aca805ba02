namespace Obrotro.GroupPolicy.DataModel.Filter
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;

	/// <summary>
	/// Describes one filter kind. There is one shared instance per kind, the one registered in
	/// <see cref="FilterDefinitions"/>; callers compare definitions by reference.
	/// </summary>
	public abstract class FilterDefinition
	{
		/// <param name="filterType">The kind's filter class; it derives from <see cref="FilterBase"/>.</param>
		protected FilterDefinition(Type filterType)
		{
			if (filterType == null || !typeof(FilterBase).IsAssignableFrom(filterType))
			{
				throw new ArgumentException("A filter kind's class must derive from FilterBase.", nameof(filterType));
			}

			FilterType = filterType;
		}

		public abstract string LocalizedName { get; }

		/// <summary>The edit view; null until the snap-in fills it in.</summary>
		public Type EditControl { get; set; }

		/// <summary>True for a kind a policy holds at most once.</summary>
		public virtual bool IsSingletonFilter => false;

		/// <summary>The runtime type of this kind's filters.</summary>
		public Type FilterType { get; }

		/// <summary>The name stored files use for this kind: the filter class name.</summary>
		public string Kind => FilterType.Name;

		/// <summary>Recreates a filter of this kind over stored values (storage and copies call it).</summary>
		public abstract FilterBase CreateFilter(PlainPropertyBag values);
	}

	/// <summary>
	/// The registered filter kinds, in registration order. The kinds that ship with the model are
	/// listed once, in <c>RegisterBuiltInKinds</c> (a partial method of this class).
	/// </summary>
	public static partial class FilterDefinitions
	{
		private static readonly List<FilterDefinition> Registered = new List<FilterDefinition>();

		static FilterDefinitions()
		{
			RegisterBuiltInKinds();
		}

		public static IReadOnlyList<FilterDefinition> All
		{
			get
			{
				lock (Registered)
				{
					return new ReadOnlyCollection<FilterDefinition>(Registered.ToArray());
				}
			}
		}

		/// <summary>Adds a kind; a second definition for the same filter class or kind name is refused.</summary>
		public static void Register(FilterDefinition definition)
		{
			if (definition == null)
			{
				throw new ArgumentNullException(nameof(definition));
			}

			lock (Registered)
			{
				if (Registered.Any(d => d.FilterType == definition.FilterType || d.Kind == definition.Kind))
				{
					throw new InvalidOperationException("The filter kind " + definition.Kind + " is already registered.");
				}

				Registered.Add(definition);
			}
		}

		static partial void RegisterBuiltInKinds();

		internal static FilterDefinition ForFilter(IFilter filter)
		{
			return All.FirstOrDefault(d => d.FilterType == filter.GetType());
		}

		internal static FilterDefinition ForKind(string kind)
		{
			return All.FirstOrDefault(d => d.Kind == kind);
		}
	}
}
