namespace Obrotro.GroupPolicy.SettingUIs
{
	using System.Collections.Generic;
	using System.Windows.Controls;
	using Unity;

	/// <summary>
	/// Edits the data object's `Value` (string) in place; the setting editor commits it on OK.
	/// </summary>
	public partial class TextEditor : UserControl
	{
		public TextEditor(object dataObject, [Dependency("HostContext")] IDictionary<string, object> hostContext)
		{
			HostContext = hostContext;
			InitializeComponent();
			DataContext = dataObject;
		}

		/// <summary>
		/// Gets the host context the setting editor passes on.
		/// </summary>
		public IDictionary<string, object> HostContext { get; }
	}
}
