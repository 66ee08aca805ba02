/*
 * Shows dialogs modally over the console's window. The native handle is read from the console on
 * each call, and when it is zero the dialog is shown with no owner.
 */
namespace Obrotro.Console.CommonControls.DialogHost
{
	using System;
	using System.Windows;
	using System.Windows.Interop;
	using CommonDialog = System.Windows.Forms.CommonDialog;
	using MmcConsole = Microsoft.ManagementConsole.Advanced.Console;

	/// <summary>Parents dialogs to the console window (no owner while the console has no window handle).</summary>
	public sealed class MmcDialogHost : IDialogHost
	{
		private readonly MmcConsole console;

		public MmcDialogHost(MmcConsole console)
		{
			this.console = console ?? throw new ArgumentNullException(nameof(console));
		}

		public bool ShowDialog(IDialogHostComponent component)
		{
			if (component == null) throw new ArgumentNullException(nameof(component));
			// The handle is passed on as is, and a zero handle means the component has no owner.
			return component.Show(console.Handle);
		}

		public bool ShowDialog(DependencyObject window)
		{
			var dialog = window as Window ?? throw new ArgumentException("A WPF Window is expected.", nameof(window));
			var handle = console.Handle;
			// The owner is set through the interop helper only for a nonzero handle, because
			// without a console window the dialog must show unowned.
			if (handle != IntPtr.Zero) new WindowInteropHelper(dialog).Owner = handle;
			return dialog.ShowDialog() == true;
		}

		public bool ShowDialog(CommonDialog dialog)
		{
			return Win32Window.ShowDialog(dialog, console.Handle);
		}
	}
}
