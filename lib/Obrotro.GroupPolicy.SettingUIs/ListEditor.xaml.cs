namespace Obrotro.GroupPolicy.SettingUIs
{
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using Unity;

	/// <summary>
	/// Edits a working copy of the data object's `Values` through a <see cref="ListEditorViewModel"/>, its
	/// DataContext; the copy is written back only by <see cref="ICommitChange.SaveChange"/> on OK.
	/// </summary>
	public partial class ListEditor : UserControl
	{
		private readonly ListEditorViewModel _viewModel;

		public ListEditor(object dataObject, [Dependency("HostContext")] IDictionary<string, object> hostContext)
		{
			HostContext = hostContext;
			_viewModel = new ListEditorViewModel(dataObject);
			InitializeComponent();
			DataContext = _viewModel;
		}

		/// <summary>
		/// Gets the host context the setting editor passes on.
		/// </summary>
		public IDictionary<string, object> HostContext { get; }

		private void OnAdd(object sender, RoutedEventArgs e) => _viewModel.Add();

		private void OnReplace(object sender, RoutedEventArgs e) => _viewModel.Replace();

		private void OnRemove(object sender, RoutedEventArgs e) => _viewModel.Remove();
	}
}
