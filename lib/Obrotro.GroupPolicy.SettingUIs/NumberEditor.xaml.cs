namespace Obrotro.GroupPolicy.SettingUIs
{
	using System.Collections.Generic;
	using System.Windows.Controls;
	using Unity;

	/// <summary>
	/// Edits the data object's `Value` (int) in place; text that is not an int is a binding validation error.
	/// </summary>
	public partial class NumberEditor : UserControl
	{
		public NumberEditor(object dataObject, [Dependency("HostContext")] IDictionary<string, object> hostContext)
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
