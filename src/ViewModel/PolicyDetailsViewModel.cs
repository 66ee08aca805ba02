/*
 * Shows the settings and filters of the current FilterSet as category lists and filtered item
 * lists, all stored in a PropertyBag whose changes are re-raised through OnPropertyChanged.
 * Setting FilterSet runs Reload, which rebuilds both category lists and reassigns both selected
 * categories, and those setters run UpdateSettings and UpdateFilters. The two searches and the
 * product version token rerun the same updates. Commands pass a PolicyTasks action to Run, which
 * reloads and then saves through IScopeSave when the action returns true.
 */
namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Input;
	using Obrotro.Console.Common;
	using Obrotro.Console.CommonControls.Commands;
	using Obrotro.GroupPolicy.DataModel;
	using Obrotro.GroupPolicy.DataModel.Filter;
	using Obrotro.GroupPolicy.GpmcSnapin.Properties;
	using Obrotro.GroupPolicy.Utilities;
	using Unity;

	/// <summary>
	/// The settings and filters of one policy or template: category lists, the settings of the
	/// selected category narrowed by search and product versions, the filters and their elements,
	/// and the add, edit and remove actions (through PolicyTasks, saving through IScopeSave).
	/// </summary>
	public sealed class PolicyDetailsViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Search text splits on spaces with empty entries removed, so "a  b" gives the two words
		/// "a" and "b".
		/// </summary>
		private static readonly char[] SearchSplitChars = { ' ' };

		public PolicyDetailsViewModel(IUnityContainer container)
		{
			Container = container;
			PropertyBag = new PropertyBag();
			// Every bag change goes through OnPropertyChanged, which also raises HasFilters when
			// FilterSet changes.
			PropertyBag.PropertyChanged += (s, e) => OnPropertyChanged(e.PropertyName);

			// Execute and Cancel both rebuild the list, and IsSearchMatch reads the search's
			// current SearchText at that moment.
			SettingsSearch = new SearchViewModel
			{
				Execute = UpdateSettings,
				Cancel = UpdateSettings,
				SearchHintText = Resources.PolicyDetails_SearchHint(Resources.PolicyDetails_SettingsLabel)
			};
			FiltersSearch = new SearchViewModel
			{
				Execute = UpdateFilters,
				Cancel = UpdateFilters,
				SearchHintText = Resources.PolicyDetails_SearchHint(Resources.PolicyDetails_FiltersLabel)
			};

			// The version selector narrows settings only, and only a VersionToken change reruns
			// UpdateSettings.
			var productSelector = new ProductSelectorViewModel(new VersionTokenDecoder(Container.Resolve<IScopeContext>().VisibleVersions));
			productSelector.PropertyChanged += (s, e) =>
			{
				if (e.PropertyName == nameof(ProductSelectorViewModel.VersionToken))
				{
					UpdateSettings();
				}
			};
			SettingsProductSelector = new ProductSelectorWrapperViewModel(Resources.PolicyDetails_ProductSelector_SettingsLabel, productSelector);

			Container.Resolve<IPolicyDetailsRefresh>().Refresh += (s, e) => Reload();

			// Add is enabled only for an unconfigured setting; Edit and Remove only for a
			// configured one.
			AddSettingCommand = new RelayCommand(o => Run(t => t.AddSetting(FilterSet, SelectedSetting.Setting)), o => SelectedSetting != null && !SelectedSetting.Setting.IsConfigured);
			EditSettingCommand = new RelayCommand(o => Run(t => t.EditSetting(FilterSet, SelectedSetting.Setting)), o => SelectedSetting != null && SelectedSetting.Setting.IsConfigured);
			RemoveSettingCommand = new RelayCommand(o => Run(t => t.RemoveSetting(SelectedSetting.Setting)), o => SelectedSetting != null && SelectedSetting.Setting.IsConfigured);
			// Add stays enabled for a configured filter unless it is a singleton, so non-singleton
			// filters can be added again.
			AddFilterCommand = new RelayCommand(o => Run(t => t.AddFilter((FilterSet)FilterSet, SelectedFilter.FilterAttribute)), o => SelectedFilter != null && !(SelectedFilter.Configured && SelectedFilter.FilterAttribute.IsSingletonFilter));
			EditFilterCommand = new RelayCommand(o => Run(t => t.EditFilter((FilterSet)FilterSet, SelectedFilter.FilterAttribute)), o => SelectedFilter != null && SelectedFilter.Configured);
			RemoveFilterCommand = new RelayCommand(o => Run(t => t.RemoveFilter((FilterSet)FilterSet, SelectedFilter.FilterAttribute)), o => SelectedFilter != null && SelectedFilter.Configured);
		}

		private IUnityContainer Container { get; }

		private PropertyBag PropertyBag { get; }

		/// <summary>A policy (its filters shown unless it is the unfiltered one), a template, or null.</summary>
		public FilterSetBase FilterSet
		{
			get => PropertyBag.Get<FilterSetBase>(nameof(FilterSet));
			set
			{
				// The value must be stored before Reload, because Reload reads FilterSet back.
				PropertyBag.Set(nameof(FilterSet), value);
				Reload();
			}
		}

		/// <summary>
		/// Templates and the unfiltered policy have no filters, so UpdateFilters empties the filter
		/// list for them.
		/// </summary>
		public bool HasFilters => FilterSet is FilterSet policy && !policy.IsUnfiltered;

		public SearchViewModel SettingsSearch { get; }

		public SearchViewModel FiltersSearch { get; }

		public ProductSelectorWrapperViewModel SettingsProductSelector { get; }

		public IList<PolicyDetailsCategoryViewModel> SettingCategories
		{
			get => PropertyBag.Get<IList<PolicyDetailsCategoryViewModel>>(nameof(SettingCategories));
			private set => PropertyBag.Set(nameof(SettingCategories), value);
		}

		public PolicyDetailsCategoryViewModel SelectedSettingCategory
		{
			get => PropertyBag.Get<PolicyDetailsCategoryViewModel>(nameof(SelectedSettingCategory));
			set
			{
				PropertyBag.Set(nameof(SelectedSettingCategory), value);
				UpdateSettings();
			}
		}

		public IList<SettingViewModel> Settings
		{
			get => PropertyBag.Get<IList<SettingViewModel>>(nameof(Settings));
			private set => PropertyBag.Set(nameof(Settings), value);
		}

		public SettingViewModel SelectedSetting
		{
			get => PropertyBag.Get<SettingViewModel>(nameof(SelectedSetting));
			set => PropertyBag.Set(nameof(SelectedSetting), value);
		}

		public IList<PolicyDetailsCategoryViewModel> FilterCategories
		{
			get => PropertyBag.Get<IList<PolicyDetailsCategoryViewModel>>(nameof(FilterCategories));
			private set => PropertyBag.Set(nameof(FilterCategories), value);
		}

		public PolicyDetailsCategoryViewModel SelectedFilterCategory
		{
			get => PropertyBag.Get<PolicyDetailsCategoryViewModel>(nameof(SelectedFilterCategory));
			set
			{
				PropertyBag.Set(nameof(SelectedFilterCategory), value);
				UpdateFilters();
			}
		}

		public IList<FilterViewModel> Filters
		{
			get => PropertyBag.Get<IList<FilterViewModel>>(nameof(Filters));
			private set => PropertyBag.Set(nameof(Filters), value);
		}

		public FilterViewModel SelectedFilter
		{
			get => PropertyBag.Get<FilterViewModel>(nameof(SelectedFilter));
			set
			{
				PropertyBag.Set(nameof(SelectedFilter), value);
				// The elements are rebuilt from the newly selected filter's nodes, and clearing
				// the selection gives an empty list rather than null.
				FilterElements = value?.FilterNodes.Select(n => new FilterElementViewModel(n)).ToList() ?? new List<FilterElementViewModel>();
			}
		}

		public IList<FilterElementViewModel> FilterElements
		{
			get => PropertyBag.Get<IList<FilterElementViewModel>>(nameof(FilterElements));
			private set => PropertyBag.Set(nameof(FilterElements), value);
		}

		public ICommand AddSettingCommand { get; }

		public ICommand EditSettingCommand { get; }

		public ICommand RemoveSettingCommand { get; }

		public ICommand AddFilterCommand { get; }

		public ICommand EditFilterCommand { get; }

		public ICommand RemoveFilterCommand { get; }

		public void ClearAllSearches()
		{
			SettingsSearch.Clear();
			FiltersSearch.Clear();
		}

		/// <summary>
		/// Rebuilds the category lists for the current filter set, keeping the selected categories
		/// (by type and name) where they still exist.
		/// </summary>
		private void Reload()
		{
			var filterSet = FilterSet;
			var settingCategories = new List<PolicyDetailsCategoryViewModel>
			{
				new PolicyDetailsCategoryViewModel(CategoryType.All, Resources.PolicyDetails_AllSettingsCategory),
				new PolicyDetailsCategoryViewModel(CategoryType.Active, Resources.PolicyDetails_ActiveSettingsCategory),
				new PolicyDetailsCategoryViewModel(CategoryType.Separator, null)
			};
			if (filterSet != null)
			{
				// A template takes its category tree from Phase.Template, and a policy from its
				// own phase.
				var phase = filterSet is FilterSet policy ? policy.Phase : Phase.Template;
				settingCategories.AddRange(CategoryTree.GetRoot(phase).Children.Select(c => new PolicyDetailsCategoryViewModel(CategoryType.Category, c.DisplayName, new SettingCategoryViewModel(c))));
			}

			var filterCategories = new List<PolicyDetailsCategoryViewModel>
			{
				new PolicyDetailsCategoryViewModel(CategoryType.All, Resources.PolicyDetails_AllFiltersCategory),
				new PolicyDetailsCategoryViewModel(CategoryType.Active, Resources.PolicyDetails_ActiveFiltersCategory),
				new PolicyDetailsCategoryViewModel(CategoryType.Separator, null)
			};
			if (filterSet != null)
			{
				// The filter definition itself is the Category object, and UpdateFilters matches
				// it by reference.
				filterCategories.AddRange(filterSet.Filters.AvailableFilters.Select(d => new PolicyDetailsCategoryViewModel(CategoryType.Category, d.LocalizedName, d)));
			}

			// Entries are new objects on every reload, so the old selection is matched by type and
			// name, and this must happen before the old selections are replaced.
			var selectedSettingCategory = Keep(settingCategories, SelectedSettingCategory);
			var selectedFilterCategory = Keep(filterCategories, SelectedFilterCategory);
			// The lists are assigned before the selections so that a selection is always an entry
			// of the current list. Setting each selection reruns UpdateSettings and UpdateFilters,
			// so every Reload refreshes both item lists.
			SettingCategories = settingCategories;
			FilterCategories = filterCategories;
			SelectedSettingCategory = selectedSettingCategory;
			SelectedFilterCategory = selectedFilterCategory;
		}

		private static PolicyDetailsCategoryViewModel Keep(IList<PolicyDetailsCategoryViewModel> categories, PolicyDetailsCategoryViewModel selected)
		{
			// For example, a selected Category entry named "Network" maps to the new "Network"
			// entry, but falls back to categories[0] (All) if the new phase has no such category.
			// The three fixed entries mean the list is never empty.
			return categories.FirstOrDefault(c => selected != null && c.CategoryType == selected.CategoryType && c.DisplayName == selected.DisplayName) ?? categories[0];
		}

		private void UpdateSettings()
		{
			var filterSet = FilterSet;
			var category = SelectedSettingCategory;
			// With no filter set or no selected category, the list is emptied and the selection
			// cleared.
			if (filterSet == null || category == null)
			{
				Settings = new List<SettingViewModel>();
				SelectedSetting = null;
				return;
			}

			// A null token applies no version filter.
			var versions = SettingsProductSelector.ProductSelector.VersionToken;
			// This is null for All, Active and Separator, which therefore apply no category
			// narrowing.
			var inCategory = (category.Category as SettingCategoryViewModel)?.Category;
			// The previous selection's definition is captured before Settings is replaced, so it
			// can be found again in the rebuilt list.
			var selected = SelectedSetting?.Setting.Definition;
			// Active keeps only configured settings, and a category includes the settings of all
			// its subcategories. The result is sorted by display name using the current culture
			// and ignoring case.
			Settings = filterSet.Settings.Values
				.Where(s => category.CategoryType != CategoryType.Active || s.IsConfigured)
				.Where(s => inCategory == null || IsInCategory(inCategory, s.Definition))
				.Where(s => IsSearchMatch(s.Definition.DisplayName, SettingsSearch))
				.Where(s => versions == null || s.Definition.SupportedVersions.Match(versions))
				.OrderBy(s => s.Definition.DisplayName, StringComparer.CurrentCultureIgnoreCase)
				.Select(s => new SettingViewModel(s))
				.ToList();
			// The previous setting stays selected if it is still shown; otherwise the first one is
			// selected, or null if the list is empty.
			SelectedSetting = Settings.FirstOrDefault(s => s.Setting.Definition == selected) ?? Settings.FirstOrDefault();
		}

		private void UpdateFilters()
		{
			var category = SelectedFilterCategory;
			// Both a template and the unfiltered policy give an empty filter list.
			if (!HasFilters || category == null)
			{
				Filters = new List<FilterViewModel>();
				SelectedFilter = null;
				return;
			}

			// The nodes are read into a list once, and each FilterViewModel receives only the
			// nodes whose Definition is its own.
			var nodes = FilterSet.Filters.ToList();
			var selected = SelectedFilter?.FilterAttribute;
			// A Category entry keeps just its own definition, Active keeps configured filters, and
			// a filter passes the search if its name or any node synopsis matches.
			Filters = FilterSet.Filters.AvailableFilters
				.Where(d => category.CategoryType != CategoryType.Category || category.Category == d)
				.Select(d => new FilterViewModel(d, nodes.Where(n => n.Definition == d)))
				.Where(f => category.CategoryType != CategoryType.Active || f.Configured)
				.Where(f => IsSearchMatch(f.FilterAttribute.LocalizedName, FiltersSearch) || f.FilterNodes.Any(n => IsSearchMatch(n.Filter.Synopsis, FiltersSearch)))
				.ToList();
			// As with settings, the previous filter stays selected if it is still listed;
			// otherwise the first filter is selected, or null if the list is empty.
			SelectedFilter = Filters.FirstOrDefault(f => f.FilterAttribute == selected) ?? Filters.FirstOrDefault();
		}

		private static bool IsInCategory(CategoryTree category, SettingDefinition definition)
		{
			// The tree is searched depth-first, so a setting in any descendant category counts as
			// a match.
			return category.Settings.Contains(definition) || category.Children.Any(c => IsInCategory(c, definition));
		}

		/// <summary>Every word of the search text appears in the text, ignoring case.</summary>
		private static bool IsSearchMatch(string text, SearchViewModel search)
		{
			// An empty search matches everything, even null text.
			if (string.IsNullOrEmpty(search.SearchText))
			{
				return true;
			}

			// For example, "dis net" matches "Disable network", since both words appear ignoring
			// case. Null text fails any non-empty search.
			return text != null && search.SearchText.Split(SearchSplitChars, StringSplitOptions.RemoveEmptyEntries)
				.All(w => text.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0);
		}

		/// <summary>Runs one of PolicyTasks' actions; after a change, reloads and saves.</summary>
		private void Run(Func<PolicyTasks, bool> action)
		{
			// PolicyTasks is resolved on every run; a true result means the policy changed.
			if (action(Container.Resolve<PolicyTasks>()))
			{
				// Reload rebuilds the lists from the changed filter set and keeps the selected
				// categories where they still exist.
				Reload();
				Container.Resolve<IScopeSave>().Save();
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
			// HasFilters is derived from FilterSet, so its change is raised together with
			// FilterSet's.
			if (propertyName == nameof(FilterSet))
			{
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HasFilters)));
			}
		}
	}
}
