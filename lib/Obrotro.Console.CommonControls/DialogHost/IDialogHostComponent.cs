namespace Obrotro.Console.CommonControls.DialogHost
{
	using System;

	/// <summary>Something that shows itself modally over a native parent window.</summary>
	public interface IDialogHostComponent
	{
		/// <summary>Shows modally over <paramref name="parentHandle"/> (zero: no owner); true when the user accepted.</summary>
		bool Show(IntPtr parentHandle);
	}
}
