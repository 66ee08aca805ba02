namespace Obrotro.Console.CommonControls.DialogHost
{
	using System;
	using System.Windows.Forms;

	/// <summary>A native window handle as a Windows Forms owner.</summary>
	internal sealed class Win32Window : IWin32Window
	{
		public Win32Window(IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }

		/// <summary>Shows the dialog over <paramref name="owner"/>, or with no owner when it is zero.</summary>
		public static bool ShowDialog(CommonDialog dialog, IntPtr owner)
		{
			if (dialog == null) throw new ArgumentNullException(nameof(dialog));
			var result = owner == IntPtr.Zero ? dialog.ShowDialog() : dialog.ShowDialog(new Win32Window(owner));
			return result == DialogResult.OK;
		}
	}
}
