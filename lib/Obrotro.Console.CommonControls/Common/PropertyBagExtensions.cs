namespace Obrotro.Console.Common
{
	using System.Runtime.CompilerServices;

	public static class PropertyBagExtensions
	{
		/// <summary>
		/// Sets the value named after the calling property. An extension rather than an instance overload, so that
		/// Set("Name", "text") still binds to the named instance Set.
		/// </summary>
		public static void Set<T>(this PropertyBag bag, T value, [CallerMemberName] string propertyName = null)
		{
			bag.Set(propertyName, value);
		}
	}
}
