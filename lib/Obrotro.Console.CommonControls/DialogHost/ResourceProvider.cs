namespace Obrotro.Console.CommonControls.DialogHost
{
	using System;
	using System.Windows;

	/// <summary>Looks resources up from an element, as FrameworkElement.FindResource does (throws when not found).</summary>
	public sealed class ResourceProvider : IResourceProvider
	{
		// Held as object so that no field of this type names a WPF type.
		private readonly object element;

		public ResourceProvider(FrameworkElement element)
		{
			this.element = element ?? throw new ArgumentNullException(nameof(element));
		}

		public object FindResource(string key)
		{
			return ((FrameworkElement) element).FindResource(key);
		}
	}
}
