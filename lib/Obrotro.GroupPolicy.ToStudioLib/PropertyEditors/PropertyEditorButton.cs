/*
 * Wraps a callback as a bindable button: each property setter raises PropertyChanged only when the
 * value actually changes, and the ICommand side lets a view run the same callback while reading
 * IsEnabled for CanExecute.
 */
namespace Obrotro.GroupPolicy.ToStudioLib.PropertyEditors
{
	using System;
	using System.ComponentModel;
	using System.Windows.Input;

	/// <summary>
	/// A button of a property sheet or wizard. Execute acts whatever IsEnabled says; IsEnabled is
	/// what a view shows (and the command's CanExecute).
	/// </summary>
	public sealed class PropertyEditorButton : INotifyPropertyChanged, ICommand
	{
		private readonly Func<bool> action;
		private bool isVisible = true;
		private bool isEnabled = true;
		private string text;

		internal PropertyEditorButton(string text, Func<bool> action)
		{
			this.text = text;
			this.action = action;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public event EventHandler CanExecuteChanged;

		public bool IsVisible
		{
			get => isVisible;
			set
			{
				if (isVisible != value)
				{
					isVisible = value;
					PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsVisible)));
				}
			}
		}

		public bool IsEnabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled != value)
				{
					isEnabled = value;
					PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsEnabled)));
					// Raised after PropertyChanged so a command-bound control re-queries
					// CanExecute, which now reads the new value; without it the control would keep
					// its old enabled state.
					CanExecuteChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public string Text
		{
			get => text;
			set
			{
				if (text != value)
				{
					text = value;
					PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Text)));
				}
			}
		}

		public bool Execute()
		{
			return action();
		}

		bool ICommand.CanExecute(object parameter)
		{
			return IsEnabled;
		}

		void ICommand.Execute(object parameter)
		{
			// The callback's bool result is dropped here; only callers of the public Execute see
			// it.
			Execute();
		}
	}
}
