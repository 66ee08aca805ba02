namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
	using System.Windows;

	/// <summary>
	/// The DataTemplates of the ToStudioLib property editors: the wizard and the property sheet.
	/// </summary>
	public partial class PropertyEditorTemplates : ResourceDictionary
	{
		public PropertyEditorTemplates()
		{
			InitializeComponent();
		}
	}
}
