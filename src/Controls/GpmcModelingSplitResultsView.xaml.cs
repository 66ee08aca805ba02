/*
 * Shows computer and user modeling results in two embedded web browsers, with header texts from
 * host resources. Unity calls the view-model constructor, which passes both HTML strings to the
 * constructor that sets headers and resources and navigates.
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
	public partial class GpmcModelingSplitResultsView
	{
		public GpmcModelingSplitResultsView()
		{
			InitializeComponent();
			Unloaded += (s, e) => { WebBrowserControl_Computer?.Dispose(); WebBrowserControl_User?.Dispose(); };
		}

		public GpmcModelingSplitResultsView(HostResources hostResources, string computerResults, string userResults)
			: this()
		{
			// Headers are assigned before DataContext is set. These plain properties notify no
			// bindings of later changes.
			ComputerPoliciesHeaderText = hostResources.ComputerPoliciesModelingResultsHeader;
			UserPoliciesHeaderText = hostResources.UserPoliciesModelingResultsHeader;

			hostResources.ApplyResourceDictionary(this);
			DataContext = this;

			// Each pane navigates only when its HTML is non-empty, so one side can stay blank
			// while the other shows results.
			if (!string.IsNullOrEmpty(computerResults))
			{
				WebBrowserControl_Computer.NavigateToString(computerResults);
			}
			if (!string.IsNullOrEmpty(userResults))
			{
				WebBrowserControl_User.NavigateToString(userResults);
			}
		}

		[InjectionConstructor]
		public GpmcModelingSplitResultsView(ModelingWizardViewModel viewModel)
			:this(new HostResources(), viewModel.ModelingHtmlComputerResults, viewModel.ModelingHtmlUserResults)
		{
		}

		public string ComputerPoliciesHeaderText { get; private set; }

		public string UserPoliciesHeaderText { get; private set; }
	}
}
