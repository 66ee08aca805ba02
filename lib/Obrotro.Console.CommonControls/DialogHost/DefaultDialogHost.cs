/*
 * Shows dialogs modally over the WPF window given at construction. Native components and Windows
 * Forms dialogs get that window's native handle as their owner, and WPF windows get it as their
 * Owner.
 */
namespace Obrotro.Console.CommonControls.DialogHost
{
	using System;
	using System.Windows;
	using System.Windows.Interop;
	using CommonDialog = System.Windows.Forms.CommonDialog;

	/// <summary>Parents dialogs to a WPF window.</summary>
	public sealed class DefaultDialogHost : IDialogHost
	{
		// Held as object so that no field of this type names a WPF type.
		private readonly object owner;

		public DefaultDialogHost(Window owner)
		{
			this.owner = owner ?? throw new ArgumentNullException(nameof(owner));
		}

		public bool ShowDialog(IDialogHostComponent component)
		{
			if (component == null) throw new ArgumentNullException(nameof(component));
			return component.Show(OwnerHandle());
		}

		public bool ShowDialog(DependencyObject window)
		{
			var dialog = window as Window ?? throw new ArgumentException("A WPF Window is expected.", nameof(window));
			// A null DialogResult counts as false.
			dialog.Owner = (Window) owner;
			return dialog.ShowDialog() == true;
		}

		public bool ShowDialog(CommonDialog dialog)
		{
			return Win32Window.ShowDialog(dialog, OwnerHandle());
		}

		private IntPtr OwnerHandle()
		{
			// The handle is read again on each call. It is zero until the window has a native
			// handle, and Win32Window.ShowDialog then shows with no owner.
			return new WindowInteropHelper((Window) owner).Handle;
		}
	}
}
