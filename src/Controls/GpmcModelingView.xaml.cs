using System.Windows.Controls;
using System.Windows.Input;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
	/// <summary>
	/// A UserControl to present additional information about a GPMC scope node.
	/// </summary>
	public partial class GpmcModelingView
	{
		readonly GpmcScopeNode _gpmcScopeNode;

		public GpmcModelingView(GpmcScopeNode gpmcScopeNode)
		{
			InitializeComponent();

			// The scope node is both the binding source and the target of child selection.
			DataContext = _gpmcScopeNode = gpmcScopeNode;
		}

		/// <summary>
		/// Handle MouseDoubleClick events for the Link names (ListViewItems).
		/// Select the appropriate child scope node.
		/// </summary>
		/// <param name="sender">The WPF ListViewItem.</param>
		private void HandleDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// Double-clicks on items whose content is not a query result node are ignored.
			if (((ListViewItem)sender).Content is GpmcQueryResultScopeNode scopeNode)
			{
				_gpmcScopeNode.SelectChildScopeNode(scopeNode);
			}
		}
	}
}
