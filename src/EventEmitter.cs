namespace Obrotro.GroupPolicy.GpmcSnapin
{
	using System.ComponentModel;

	/// <summary>
	/// Base of the filter and editor view models: raises PropertyChanged for WPF bindings.
	/// </summary>
	public class EventEmitter : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
