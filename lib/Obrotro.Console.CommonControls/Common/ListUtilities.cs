/*
 * Runs an action on each item of a sequence, in enumeration order. A null argument throws before
 * any item is visited.
 */
namespace Obrotro.Console.Common
{
	using System;
	using System.Collections.Generic;

	public static class ListUtilities
	{
		public static void ForEach<T>(IEnumerable<T> items, Action<T> action)
		{
			if (items == null) throw new ArgumentNullException(nameof(items));
			if (action == null) throw new ArgumentNullException(nameof(action));
			foreach (var item in items) action(item);
		}
	}
}
