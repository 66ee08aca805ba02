namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
	using System.Windows;

	/// <summary>
	/// The DataTemplates of the templates list and compare views and of the compare-chooser and
	/// save-as-template dialogs; merged into the snap-in's resources.
	/// </summary>
	public partial class TemplatesTemplates : ResourceDictionary
	{
		public TemplatesTemplates()
		{
			InitializeComponent();
		}
	}
}
