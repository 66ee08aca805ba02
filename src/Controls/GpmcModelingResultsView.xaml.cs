/*
 * Shows modeling HTML results in an embedded web browser. Unity builds the view from the modeling
 * wizard view model. That constructor passes the view model's HTML to the constructor that applies
 * resources and navigates.
 */
using System.Windows;
using System.Windows.Controls;
using Obrotro.GroupPolicy.GpmcSnapin.ViewModel;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
	/// <summary>
	/// A UserControl to present GPMC modeling results in a WebBrowser.
	/// </summary>
	public partial class GpmcModelingResultsView
	{
		public GpmcModelingResultsView()
		{
			InitializeComponent();
			// The browser control is disposed when the view unloads.
			Unloaded += (s, e) => WebBrowserControl?.Dispose();
		}

		public GpmcModelingResultsView(HostResources hostResources, string results)
			: this()
		{
			hostResources.ApplyResourceDictionary(this);
			DataContext = this;

			// Null or empty results skip navigation, leaving the browser blank.
			if (!string.IsNullOrEmpty(results))
			{
				WebBrowserControl.NavigateToString(results);
			}
		}

		[InjectionConstructor]
		public GpmcModelingResultsView(ModelingWizardViewModel viewModel)
			:this(new HostResources(), viewModel.ModelingHtmlResults)
		{
		}
	}
}
