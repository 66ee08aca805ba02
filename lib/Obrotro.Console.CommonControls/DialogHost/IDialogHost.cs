namespace Obrotro.Console.CommonControls.DialogHost
{
	using System.Windows;
	using System.Windows.Forms;

	/// <summary>Shows dialogs modally over the host's window. Each call blocks until the dialog closes.</summary>
	public interface IDialogHost
	{
		/// <summary>Returns what the component's Show returns.</summary>
		bool ShowDialog(IDialogHostComponent component);

		/// <summary>Shows a WPF Window; true when it closed with DialogResult == true.</summary>
		/// <remarks>
		/// Typed DependencyObject (WindowsBase), not Window (PresentationFramework): Mono has no PresentationFramework
		/// and cannot load a class implementing a method whose signature names Window. Anything but a Window throws
		/// ArgumentException.
		/// </remarks>
		bool ShowDialog(DependencyObject window);

		/// <summary>True when the dialog returned DialogResult.OK.</summary>
		bool ShowDialog(CommonDialog dialog);
	}
}
