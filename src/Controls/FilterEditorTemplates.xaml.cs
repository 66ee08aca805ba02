namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
	using System.Windows;

	/// <summary>
	/// The DataTemplates of the filter editor dialogs.
	/// </summary>
	public partial class FilterEditorTemplates : ResourceDictionary
	{
		public FilterEditorTemplates()
		{
			InitializeComponent();
		}
	}
}
