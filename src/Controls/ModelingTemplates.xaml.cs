namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
	using System.Windows;

	/// <summary>
	/// The page templates of the modeling wizard.
	/// </summary>
	public partial class ModelingTemplates : ResourceDictionary
	{
		public ModelingTemplates()
		{
			InitializeComponent();
		}
	}
}
