namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
	using System.Windows;

	/// <summary>
	/// The snap-in's DataTemplates, merged into its views by HostResources.
	/// </summary>
	public partial class SnapInResources : ResourceDictionary
	{
		public SnapInResources()
		{
			InitializeComponent();
		}
	}
}
