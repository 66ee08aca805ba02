namespace Obrotro.GroupPolicy.GpmcSnapin
{
	using System.Collections.Generic;
	using System.Windows;
	using Obrotro.GroupPolicy.GpmcSnapin.Controls;
	using Obrotro.GroupPolicy.GpmcSnapin.Properties;
	using Unity;

	/// <summary>
	/// What the host tells the views (headers, which parts to show) and the snap-in's resource
	/// dictionary, created once per node container by whoever asks first.
	/// </summary>
	public class HostResources
	{
		// Held as object: a WPF-typed field would keep this class from loading where WPF is absent.
		private object _resourceDictionary;

		public bool IsRunningInStudio { get; set; }

		public bool IsRunningInMmcStudio { get; set; }

		public bool ShowPoliciesControlBorder { get; set; }

		public bool ShowTemplateFunctionality { get; set; }

		public IDictionary<string, object> CommandDictionary { get; set; }

		public string ComputerPoliciesHeader => Resources.Policies_ComputerPoliciesHeader;

		public string ComputerPoliciesSearchHint => Resources.Policies_ComputerPoliciesSearchHint;

		public string UserPoliciesHeader => Resources.Policies_UserPoliciesHeader;

		public string UserPoliciesSearchHint => Resources.Policies_UserPoliciesSearchHint;

		public string PolicyTemplateHeader => Resources.TemplatesList_Header;

		public string ComputerPoliciesModelingResultsHeader => Resources.ModelingResults_ComputerPoliciesHeader;

		public string UserPoliciesModelingResultsHeader => Resources.ModelingResults_UserPoliciesHeader;

		public static void ApplyResourceDictionary(IUnityContainer container, FrameworkElement element)
		{
			container.Resolve<HostResources>().ApplyResourceDictionary(element);
		}

		/// <summary>
		/// Merges the snap-in's DataTemplates into the element, so content that is a view model finds
		/// its view.
		/// </summary>
		public void ApplyResourceDictionary(FrameworkElement element)
		{
			if (_resourceDictionary == null)
			{
				_resourceDictionary = new SnapInResources();
			}

			if (!element.Resources.MergedDictionaries.Contains((ResourceDictionary)_resourceDictionary))
			{
				element.Resources.MergedDictionaries.Add((ResourceDictionary)_resourceDictionary);
			}
		}
	}
}
