namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
	using System.Windows;

	/// <summary>
	/// The DataTemplates of the policy editor (its view model and its page templates), the policy
	/// details and the product selector.
	/// </summary>
	public partial class PolicyEditorTemplates : ResourceDictionary
	{
		public PolicyEditorTemplates()
		{
			InitializeComponent();
		}
	}
}
